// Stand-in for the Unity engine: the frame loop that the engine runs (Start, FixedUpdate, the 2D physics
// step, Update, coroutines and Invokes, animation events, LateUpdate, deferred Destroy, scene loads) and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            // Fixed at 0.02 in every frame and every caller, unlike Unity, where deltaTime is the
            // measured frame time everywhere except inside FixedUpdate.
            get { return 0.02f; }
        }

        public static float time
        {
            get { return (float)Engine.now; }
        }
    }

    public static class Engine
    {
        internal static double now;
        internal static bool building;
        internal static Action pendingScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        internal static List<GameObject> destroyQueue = new List<GameObject>();
        static List<Coroutine> routines = new List<Coroutine>();

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            now += 0.02;
            RunStarts();
            // Exactly one FixedUpdate and one physics step run in each frame here, while Unity may
            // run none or several fixed steps in a frame, depending on how much time has passed.
            Send("FixedUpdate");
            Physics2D.Step();
            Send("Update");
            RunRoutines();
            foreach (Animator animator in Live<Animator>())
            {
                animator.Step();
            }
            Send("LateUpdate");
            DestroyQueued();
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        internal static List<T> Live<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(go => !go.destroyed && go.activeInHierarchy);
        }

        static void RunStarts()
        {
            for (int i = 0; i < pendingStarts.Count;)
            {
                MonoBehaviour behaviour = pendingStarts[i];
                if (behaviour.Live)
                {
                    pendingStarts.RemoveAt(i);
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                else
                {
                    i++;
                }
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (behaviour.started && behaviour.Live && behaviour.Has(message))
                {
                    behaviour.Call(message);
                }
            }
        }

        internal static void Register(GameObject root)
        {
            foreach (GameObject go in Tree(root))
            {
                objects.Add(go);
                components.AddRange(go.components);
            }
            Sync(root);
        }

        // Runs Awake, OnEnable and OnDisable for what became active or inactive below this object.
        internal static void Sync(GameObject go)
        {
            if (building)
            {
                return;
            }
            SyncOne(go);
            foreach (Transform child in go.transform.children.ToList())
            {
                Sync(child.gameObject);
            }
        }

        static void SyncOne(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Sync();
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, bool invoke)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine, invoke = invoke };
            routines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            bool more = false;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            if (!more)
            {
                coroutine.owner = null;
            }
            else if (coroutine.routine.Current is WaitForSeconds wait)
            {
                coroutine.due = now + wait.seconds;
            }
            else
            {
                coroutine.due = now + 0.01;
            }
        }

        static void RunRoutines()
        {
            foreach (Coroutine coroutine in routines.ToList())
            {
                if (coroutine.owner != null && coroutine.due <= now + 1e-6)
                {
                    Step(coroutine);
                }
            }
            routines.RemoveAll(c => c.owner == null);
        }

        internal static void StopRoutines(MonoBehaviour owner, bool invokes, string name = null)
        {
            foreach (Coroutine coroutine in routines)
            {
                if (coroutine.owner == (object)owner && (invokes || !coroutine.invoke) && (name == null || coroutine.name == name))
                {
                    coroutine.owner = null;
                }
            }
        }

        static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                GameObject go = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (!go.destroyed)
                {
                    DestroyNow(go);
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            List<GameObject> tree = Tree(go).ToList();
            foreach (MonoBehaviour behaviour in tree.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.onEnabled)
                {
                    behaviour.onEnabled = false;
                    behaviour.Call("OnDisable");
                }
            }
            foreach (GameObject o in tree)
            {
                o.destroyed = true;
                foreach (Component c in o.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour behaviour)
                    {
                        StopRoutines(behaviour, true);
                    }
                }
            }
            go.transform.Attach(null, true);
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            pendingStarts.RemoveAll(b => b.destroyed);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(child => Tree(child.gameObject)));
        }

        // The old scene's objects are destroyed first; the new one's wake in the order they were made.
        static void Load(Action build)
        {
            pendingScene = null;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
            {
                DestroyNow(root);
            }
            destroyQueue.Clear();
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToList())
            {
                SyncOne(go);
            }
        }
    }
}
