// Stand-in for DOTween (DG.Tweening): transform tweens that advance each frame from a kept object
// made on first use, and the scene's stored tweens played by id. Every tween runs linear.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear
    }

    public class Tween
    {
        internal object id;
        internal bool playing = true, started;
        internal Transform target;
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        internal Vector3 from, to;
        internal float duration, elapsed;

        // Takes the start value when it first runs, then reports whether it has ended.
        internal bool Advance(float deltaTime)
        {
            if (!started)
            {
                from = get();
                started = true;
            }
            elapsed += deltaTime;
            float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
            set(from + (to - from) * t);
            return t >= 1;
        }
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored in this stub, so every tween runs linear, while DOTween applies it
        /// and defaults to OutQuad.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here and in DOMoveX below, while in DOTween true rounds the tweened
        /// values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, () => new Vector3(target.position.x, 0, 0),
                v => target.position = new Vector3(v.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static GameObject host;

        // Plays the paused tweens with this id and says how many.
        public static int Play(object id)
        {
            List<Tween> paused = tweens.Where(t => !t.playing && t.id != null && t.id.Equals(id)).ToList();
            foreach (Tween tween in paused)
            {
                tween.playing = true;
            }
            return paused.Count;
        }

        internal static Tweener To(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            if (host == null)
            {
                host = new GameObject("[DOTween]");
                host.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(host);
            }
            Tweener tween = new Tweener { target = target, get = get, set = set, to = to, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.target.gameObject.destroyed || (tween.playing && tween.Advance(deltaTime)))
                {
                    tweens.Remove(tween);
                }
            }
        }

        internal static void Clear()
        {
            tweens.Clear();
            host = null;
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}
