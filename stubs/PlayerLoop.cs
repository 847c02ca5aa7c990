// Stand-in for the Unity engine's host side: plays the scene that a test or the example builds,
// frame by frame, with the pointer and the keys as input. Not part of the engine's scripting API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float frameTime = 0.02f;

        public static readonly List<string> openedURLs = new List<string>();

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int? levelToLoad;
        internal static double gameTime;
        internal static int frame;
        static double realTime;
        static GameObject mouseTarget;
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        // A new, empty scene at the given build index.
        public static void Reset(int level = 0)
        {
            foreach (GameObject go in scene.ToArray())
            {
                Remove(go);
            }
            destroyQueue.Clear();
            levelToLoad = null;
            openedURLs.Clear();
            touching.Clear();
            mouseTarget = null;
            Input.keys.Clear();
            Input.keysDown.Clear();
            Input.mouseHeld = Input.mouseDown = Input.mouseUp = false;
            gameTime = realTime = 0;
            Time.timeScale = 1;
            Application.loadedLevel = level;
            DG.Tweening.DOTween.Clear();
        }

        // Takes the object and its children out of the scene, to be copied in by Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            scene.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Prefab(child.gameObject);
            }
            return go;
        }

        public static void Run(float seconds)
        {
            for (double end = realTime + seconds - 1e-6; realTime < end;)
            {
                Step();
            }
        }

        public static void Press(Vector3 worldPoint)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(worldPoint);
            Input.mouseDown = Input.mouseHeld = true;
            Step();
        }

        public static void Move(Vector3 worldPoint)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(worldPoint);
            Step();
        }

        public static void Release()
        {
            Input.mouseHeld = false;
            Input.mouseUp = true;
            Step();
        }

        public static void KeyDown(KeyCode key)
        {
            if (Input.keys.Add(key))
            {
                Input.keysDown.Add(key);
            }
        }

        public static void KeyUp(KeyCode key)
        {
            Input.keys.Remove(key);
        }

        // One frame: Start, triggers, pointer events, Update, due Invokes and coroutines, then the
        // end of the frame.
        public static void Step()
        {
            frame++;
            realTime += frameTime;
            // deltaTime is a fixed 0.02 seconds times timeScale here, while Unity measures each
            // frame's real duration.
            Time.deltaTime = frameTime * Time.timeScale;
            gameTime += Time.deltaTime;
            // Only Start is called for new scripts here, while Unity calls Awake and OnEnable
            // before Start once the object is active.
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Triggers();
            Mouse();
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
            {
                Call(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                // Coroutines of a disabled script or an inactive object wait here and go on later.
                // In Unity, disabling the script leaves them running, and deactivating the object
                // stops them for good.
                behaviour.RunDue();
            }
            EndOfFrame();
            Input.mouseDown = Input.mouseUp = false;
            Input.keysDown.Clear();
        }

        // The components of type T on the scene's active objects.
        internal static IEnumerable<T> Active<T>()
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
        }

        static List<MonoBehaviour> Live()
        {
            return Active<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        // OnTriggerEnter on both objects when two enabled BoxColliders begin to overlap in x and y.
        static void Triggers()
        {
            // Only BoxColliders overlapping in x and y raise OnTriggerEnter here, with no
            // Rigidbody or isTrigger needed and no OnTriggerStay or OnTriggerExit. Unity needs a
            // Rigidbody on one side and a trigger collider, and it sends those messages too.
            List<BoxCollider> boxes = Active<BoxCollider>().Where(c => c.enabled).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (Overlap(boxes[i], boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                        if (!touching.Contains((boxes[i], boxes[j])))
                        {
                            Send(boxes[i].gameObject, "OnTriggerEnter", boxes[j]);
                            Send(boxes[j].gameObject, "OnTriggerEnter", boxes[i]);
                        }
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) < (Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)) / 2
                && Math.Abs(pa.y - pb.y) < (Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y)) / 2;
        }

        internal static bool Holds(Transform t, Vector2 size, Vector2 point)
        {
            return Math.Abs(point.x - t.position.x) <= Math.Abs(size.x * t.localScale.x) / 2
                && Math.Abs(point.y - t.position.y) <= Math.Abs(size.y * t.localScale.y) / 2;
        }

        // OnMouseDown, OnMouseDrag and OnMouseUp go to the nearest object whose BoxCollider holds
        // the pointer when it is pressed.
        static void Mouse()
        {
            if (Input.mouseDown)
            {
                Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // The collider with the lowest z is taken here, with rotation ignored, while Unity
                // casts a ray from the camera and takes the first collider it hits.
                mouseTarget = Active<BoxCollider>().Where(c => c.enabled && Holds(c.transform, c.size, point))
                    .OrderBy(c => c.transform.position.z).Select(c => c.gameObject).FirstOrDefault();
                Send(mouseTarget, "OnMouseDown");
            }
            else if (Input.mouseHeld)
            {
                Send(mouseTarget, "OnMouseDrag");
            }
            if (Input.mouseUp)
            {
                Send(mouseTarget, "OnMouseUp");
                mouseTarget = null;
            }
        }

        // Calls the method on every script of the object that has it; a returned IEnumerator runs
        // as a coroutine.
        internal static void Send(GameObject go, string method, params object[] args)
        {
            if (go == null || go.destroyed)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                IEnumerator routine = Call(behaviour, method, args) as IEnumerator;
                if (routine != null)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
        }

        internal static object Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (info != null)
                {
                    try
                    {
                        return info.Invoke(target, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            return null;
        }

        static void EndOfFrame()
        {
            foreach (Object obj in destroyQueue.ToArray())
            {
                Remove(obj);
            }
            destroyQueue.Clear();
            if (levelToLoad.HasValue)
            {
                foreach (GameObject go in scene.ToArray())
                {
                    if (!Kept(go))
                    {
                        Remove(go);
                    }
                }
                Application.loadedLevel = levelToLoad.Value;
                levelToLoad = null;
                Debug.Log("Loaded level " + Application.loadedLevel);
            }
        }

        static bool Kept(GameObject go)
        {
            return go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject));
        }

        static void Remove(Object obj)
        {
            // No script is told of the removal here, while Unity calls OnDisable and OnDestroy on
            // the scripts of a destroyed object.
            obj.destroyed = true;
            Component component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject go = (GameObject)obj;
            scene.Remove(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            go.transform.parent = null;
        }
    }
}
