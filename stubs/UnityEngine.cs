// Stand-in for the Unity engine (UnityEngine): not Unity, only the members that the game's scripts
// call, doing their work in plain .NET. PlayerLoop.cs is the engine's host side that plays a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    public struct Quaternion
    {
        /// <summary>
        /// identity here is the default struct with every field zero, while Unity's identity has w
        /// equal to 1.
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    /// <summary>
    /// Object does not overload == here, so a destroyed object still compares unequal to null,
    /// while Unity's overload makes destroyed objects equal null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                PlayerLoop.destroyQueue.Add(obj);
            }
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            // Only a GameObject original works here, since a component original gives null and the
            // call throws. Unity also accepts a component, copies its object and returns the
            // copied component.
            GameObject copy = (original as GameObject).Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent;
            copy.transform.position = position;
            // The rotation argument is ignored and the copy gets zero angles, while Unity gives it
            // the passed rotation.
            copy.transform.eulerAngles = new Vector3(0, 0, 0);
            return copy as T;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return PlayerLoop.Active<T>().FirstOrDefault();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Any object is marked here, a child too, while Unity's DontDestroyOnLoad works only
            // on root objects.
            go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool kept;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            PlayerLoop.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, while Unity also calls OnEnable or OnDisable on the
            // object's scripts.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(need.type.IsInstanceOfType))
                {
                    AddComponent(need.type);
                }
            }
            return Attach((Component)Activator.CreateInstance(type, true));
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Only active objects are found, as in the engine.
        public static GameObject Find(string name)
        {
            return PlayerLoop.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        // A button press: calls the method, private ones too, on every script of the object.
        public void SendMessage(string methodName)
        {
            // No receiver is needed here, while Unity's one-argument SendMessage requires one and
            // logs an error when no script has the method.
            PlayerLoop.Send(this, methodName);
        }

        // A copy of the object with its components and children, put in the scene.
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components.Skip(1))
            {
                copy.Attach(component.Copy());
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.Copy();
                Vector3 local = childCopy.transform.localPosition;
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = local;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            // References between parts of the copied object keep pointing at the originals here,
            // while Unity's Instantiate points them at the copies.
            return (Component)MemberwiseClone();
        }
    }

    // Parents carry their children along; their rotation and scale are not applied to them.
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 euler;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Kept from 0 to 360 as the engine reports them.
        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }

        // Keeps the world position, as the engine does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            // Angles are simply added here, while Unity composes rotations, which gives a
            // different result from adding once more than one axis turns.
            eulerAngles = euler + eulers;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double due;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        class Invocation
        {
            public string method;
            public double due;
            public float rate;
        }

        internal bool started;
        List<Invocation> invokes = new List<Invocation>();
        List<Coroutine> coroutines = new List<Coroutine>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = methodName, due = PlayerLoop.gameTime + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        // Runs the routine to its first yield now, then on from frame to frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.due = PlayerLoop.gameTime + (wait != null ? wait.seconds : 0);
            coroutine.frame = PlayerLoop.frame;
        }

        // Calls the due Invokes and resumes the due coroutines, in scaled game time.
        internal void RunDue()
        {
            foreach (Invocation call in invokes.ToArray())
            {
                if (invokes.Contains(call) && call.due <= PlayerLoop.gameTime + 1e-6)
                {
                    if (call.rate < 0)
                    {
                        invokes.Remove(call);
                    }
                    call.due += call.rate;
                    PlayerLoop.Call(this, call.method);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < PlayerLoop.frame && coroutine.due <= PlayerLoop.gameTime + 1e-6)
                {
                    Resume(coroutine);
                }
            }
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            copy.invokes = new List<Invocation>();
            copy.coroutines = new List<Coroutine>();
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Collider2D has a size here, while in Unity the size belongs to BoxCollider2D and Collider2D
    /// has none.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // A zero direction, the only one the scripts use, tests the point itself.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return new RaycastHit2D
            {
                collider = PlayerLoop.Active<Collider2D>().Where(c => PlayerLoop.Holds(c.transform, c.size, origin))
                    .OrderBy(c => c.transform.position.z).FirstOrDefault()
            };
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop here, while in Unity it turns false when a
            // non-looping clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true once set here, while in Unity a non-looping system stops
            // playing after it ends.
            isPlaying = true;
        }
    }

    // An orthographic camera at z -10 showing 10 units of height on a 1600 by 1000 pixel screen.
    public class Camera
    {
        const float width = 1600, height = 1000, pixelsPerUnit = 100, z = -10;

        public static Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - width / 2) / pixelsPerUnit, (position.y - height / 2) / pixelsPerUnit, z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelsPerUnit + width / 2, position.y * pixelsPerUnit + height / 2, position.z - z);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static bool mouseHeld, mouseDown, mouseUp;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is modelled here, so other buttons always give false.
            return button == 0 && mouseDown;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // As in the engine, the integer maximum is never returned.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float time { get { return (float)PlayerLoop.gameTime; } }
    }

    public static class Application
    {
        /// <summary>
        /// These are fixed values here, while Unity reads both from the player settings.
        /// </summary>
        public static string identifier = "com.examplestudio.milkshakemaker";
        public static string companyName = "Example Studio";

        public static int loadedLevel { get; internal set; }

        // The stand-in's browser: prints the URL and records it in PlayerLoop.openedURLs.
        public static void OpenURL(string url)
        {
            Console.WriteLine("[browser] " + url);
            PlayerLoop.openedURLs.Add(url);
        }

        // At the end of the frame every object but the kept ones goes.
        public static void LoadLevel(int index)
        {
            PlayerLoop.levelToLoad = index;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}

// Namespaces that the scripts name in using lines and take nothing from.
namespace UnityEngine.UI
{
    /// <summary>
    /// No text member exists here, unlike Unity's UI Text.
    /// </summary>
    public class Text : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
