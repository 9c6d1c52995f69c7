// Stand-in for the Unity engine's player loop. Host is the stand-in's only member that Unity
// lacks: the host's part calls Step to run frames of 0.02 s and Clear to empty the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const double FrameTime = 0.02;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static long frames;

        internal sealed class Timer
        {
            public MonoBehaviour owner;
            public string name;
            public double due, rate;
        }

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public long frame;
        }

        /// <summary>Runs frames of 0.02 s: Awake and Start of new scripts, Update, due invokes and coroutines.</summary>
        public static void Step(float seconds)
        {
            for (int n = Math.Max(1, (int)Math.Round(seconds / FrameTime)); n > 0; n--)
            {
                frames++;
                now += FrameTime * Time.timeScale;
                List<MonoBehaviour> running = new List<MonoBehaviour>();
                foreach (GameObject go in scene.ToArray())
                    if (go.activeInHierarchy)
                        foreach (Component c in go.components.ToArray())
                            if (c is MonoBehaviour mb)
                                running.Add(mb);
                // Awake and Start both wait for the next Step here, with every Awake of the frame
                // before any Start; Unity calls Awake as soon as an active object's script is
                // created.
                foreach (MonoBehaviour mb in running)
                    if (!mb.awoken && mb) { mb.awoken = true; Call(mb, "Awake"); }
                foreach (MonoBehaviour mb in running)
                    if (!mb.started && mb.enabled && mb) { mb.started = true; Call(mb, "Start"); }
                foreach (MonoBehaviour mb in running)
                    if (mb.started && mb.enabled && mb && mb.gameObject.activeInHierarchy) Call(mb, "Update");
                RunTimers();
                // Coroutines keep resuming here while their object is inactive; Unity stops them
                // when the object is deactivated.
                foreach (Routine r in routines.ToArray())
                    if (r.frame < frames && r.resumeAt <= now + 1e-6) Resume(r);
            }
        }

        static void RunTimers()
        {
            while (true)
            {
                Timer next = null;
                foreach (Timer t in timers)
                    if (t.due <= now + 1e-6 && (next == null || t.due < next.due)) next = t;
                if (next == null) return;
                if (next.rate > 0 && next.owner) next.due += next.rate;
                else timers.Remove(next);
                if (next.owner) Call(next.owner, next.name);
            }
        }

        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.owner || !r.steps.MoveNext()) return;
            r.frame = frames;
            r.resumeAt = now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(r);
        }

        /// <summary>Destroys every object and resets the clock, invokes and coroutines.</summary>
        public static void Clear()
        {
            foreach (GameObject go in scene.ToArray())
                Object.Destroy(go);
            timers.Clear();
            routines.Clear();
            now = 0;
            frames = 0;
            Time.timeScale = 1f;
        }

        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a script's method by name, public or not, as Unity's messages do.</summary>
        internal static object Call(MonoBehaviour target, string name, object value = null)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
