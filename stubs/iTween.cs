// Stand-in for iTween: MoveTo, RotateTo and ScaleTo as an iTween component on the object, moved by
// its Update over game time; Stop ends them. Written for the game's calls, not the library's code.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutBounce
    }

    string kind;
    Hashtable args;
    bool islocal, pingpong;
    EaseType ease;
    Vector3 from, to;
    float duration, elapsed;

    // Keys are taken in any case.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            table[((string)args[i]).ToLower()] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    public static void Stop(GameObject target)
    {
        End(target, null);
    }

    // Ends the object's tweens of the kind, or all of them for none.
    static void End(GameObject target, string kind)
    {
        foreach (iTween tween in target.components.OfType<iTween>().Where(t => kind == null || t.kind == kind).ToList())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    // A new tween of one kind replaces the one of that kind running on the object.
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        End(target, kind);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.islocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.pingpong = (args["looptype"] as string) == "pingpong";
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
    }

    // The tween takes its start values when it starts, in the frame after it is made.
    void Start()
    {
        from = Get();
        to = new Vector3(Axis(args, "x", from.x), Axis(args, "y", from.y), Axis(args, "z", from.z));
        if (kind == "rotate")
        {
            // Turns the short way round, as the engine's angles wrap at 360.
            to = new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z));
        }
        duration = args.ContainsKey("speed")
            ? (to - from).magnitude / Convert.ToSingle(args["speed"])
            : args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
    }

    static float Axis(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    static float Turn(float from, float to)
    {
        float delta = ((to - from) % 360 + 540) % 360 - 180;
        return from + delta;
    }

    Vector3 Get()
    {
        if (kind == "rotate")
        {
            return transform.eulerAngles;
        }
        if (kind == "scale")
        {
            return transform.localScale;
        }
        return islocal ? transform.localPosition : transform.position;
    }

    void Set(Vector3 value)
    {
        if (kind == "rotate")
        {
            transform.eulerAngles = value;
        }
        else if (kind == "scale")
        {
            transform.localScale = value;
        }
        else if (islocal)
        {
            transform.localPosition = value;
        }
        else
        {
            transform.position = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
        Set(from + (to - from) * (ease == EaseType.easeOutBounce ? Bounce(t) : t));
        if (t < 1)
        {
            return;
        }
        if (pingpong)
        {
            Vector3 end = to;
            to = from;
            from = end;
            elapsed -= duration;
        }
        else
        {
            enabled = false;
            Destroy(this);
        }
    }

    // Falls into place and bounces on it three times, each bounce lower.
    static float Bounce(float t)
    {
        if (t < 1 / 2.75f)
        {
            return 7.5625f * t * t;
        }
        if (t < 2 / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return 7.5625f * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return 7.5625f * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}
