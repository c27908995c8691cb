// Stand-in for Unity's engine (UnityEngine), which cannot run here: the frame loop that Unity runs
// (Awake, Start, Update and coroutines on a game clock) and scene loading, driven by the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float time;
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForFixedUpdate
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>The host's side: the player hands in the scene builder, loads scenes and runs frames.</summary>
    public static class Runtime
    {
        /// <summary>The game clock advances this many seconds a frame.</summary>
        const float step = 0.02f;
        const int frameCap = 10000;

        public static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static bool loaded;

        public static Action<string> build;
        public static string scene, levelToLoad;
        public static KeyCode? key;
        public static bool quit;
        public static float time;
        public static int frameCount;

        public static bool Waiting => loaded || levelToLoad != null || coroutines.Count > 0;

        /// <summary>Every object that is active with all its parents, parents before children.</summary>
        public static List<GameObject> Active()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in roots.ToArray())
            {
                Collect(go, found);
            }
            return found;
        }

        static void Collect(GameObject go, List<GameObject> found)
        {
            if (go.activeSelf && !go.destroyed)
            {
                found.Add(go);
                foreach (Transform child in go.transform)
                {
                    Collect(child.gameObject, found);
                }
            }
        }

        public static void Load(string name)
        {
            foreach (GameObject go in roots)
            {
                go.destroyed = true;
            }
            roots.Clear();
            coroutines.Clear();
            levelToLoad = null;
            scene = name;
            loaded = true;
            build(name);
        }

        /// <summary>Runs frames until nothing waits, at least one and at most frameCap, or until the game quits.</summary>
        public static void Run()
        {
            for (int n = 0; n < frameCap && !quit && (n == 0 || Waiting); n++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            time += step;
            loaded = false;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in Active())
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.enabled && !script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.enabled && script.gameObject.activeInHierarchy)
                {
                    Call(script, "Update");
                }
            }
            Step(false);
            Step(true);
            key = null;
            if (levelToLoad != null)
            {
                Load(levelToLoad);
            }
        }

        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
            {
                Guard(() => found.Invoke(script, null));
            }
        }

        /// <summary>An exception in a script is printed and the game goes on.</summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
            }
        }

        /// <summary>Runs the routine to its first yield at once, as Unity does.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            bool more = false;
            Guard(() => more = coroutine.routine.MoveNext());
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current;
            coroutine.frame = frameCount;
            coroutine.time = time;
        }

        /// <summary>Resumes the coroutines whose wait is over: first the others, then, at the end of the
        /// frame, those waiting for it. Those of an inactive or destroyed object stop.</summary>
        static void Step(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.wait is WaitForEndOfFrame == endOfFrame && Ready(coroutine))
                {
                    Resume(coroutine);
                }
            }
        }

        static bool Ready(Coroutine coroutine)
        {
            switch (coroutine.wait)
            {
                case WaitForEndOfFrame _:
                    return true;
                case WaitForSeconds wait:
                    return time >= coroutine.time + wait.seconds;
                case WWW www:
                    return www.isDone;
                default:
                    return frameCount > coroutine.frame;
            }
        }
    }
}
