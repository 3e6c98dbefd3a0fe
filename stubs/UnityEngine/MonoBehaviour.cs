// Stand-in for the Unity engine (not served by any registry): scripts, their magic methods, Invoke,
// coroutines and the host's frame (Engine.Frame), on a clock that only frames advance.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Magic methods are found public or private, on this class or a base class.
        internal void Call(string method)
        {
            for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new KeyValuePair<float, System.Action>(Time.time + time, () => { if (this) Call(methodName); }));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in Engine.coroutines.Where(c => c.owner == this)) c.done = true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        float waitUntil = float.MinValue;
        Coroutine waitFor;

        internal void Step()
        {
            if (done || Time.time < waitUntil || (waitFor != null && !waitFor.done)) return;
            waitFor = null;
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            if (wait != null) waitUntil = Time.time + wait.seconds;
            waitFor = routine.Current as Coroutine;
        }
    }

    /// <summary>The host's part: one call is one frame of the game loop.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<KeyValuePair<float, System.Action>> invokes = new List<KeyValuePair<float, System.Action>>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        static IEnumerable<MonoBehaviour> Running()
        {
            return world.ToList().Where(go => go.activeSelf).SelectMany(go => go.components.OfType<MonoBehaviour>().ToList());
        }

        static bool Alive(MonoBehaviour m) { return m && m.gameObject.activeSelf; }

        /// <summary>Advances the clocks by a step, then runs Start, Update, due Invokes and coroutines.</summary>
        public static void Frame(float step = 0.02f)
        {
            Time.time += step * Time.timeScale;
            Time.realtimeSinceStartup += step;
            foreach (var m in Running())
                if (!m.started && Alive(m)) { m.started = true; m.Call("Start"); }
            foreach (var m in Running())
                if (Alive(m)) m.Call("Update");
            foreach (var due in invokes.Where(i => i.Key <= Time.time).ToList())
            {
                invokes.Remove(due);
                due.Value();
            }
            // Coroutines end with their object's destruction or deactivation, as in the engine.
            coroutines.RemoveAll(c => c.done || !Alive(c.owner));
            foreach (var c in coroutines.ToList()) c.Step();
        }

        /// <summary>Runs frames for that many seconds of the unscaled clock.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - step / 2; t += step) Frame(step);
        }

        /// <summary>A new, empty world: objects, timers, clocks and PlayerPrefs go, with no lifecycle calls.</summary>
        public static void Reset()
        {
            world.ForEach(go => go.MarkDestroyed());
            world.Clear();
            invokes.Clear();
            coroutines.Clear();
            Time.time = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            Random.InitState(0);
        }
    }
}
