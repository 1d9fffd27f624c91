// Stand-in for the Unity engine (not Unity's code): the frame loop that the host calls, with its
// bodies, triggers, coroutines and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float due;
        }

        static readonly List<Timer> timers = new List<Timer>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// One frame: Start, Update, bodies and triggers, due coroutines and invokes, OnGUI, then the
        /// destroys and a scene load.
        /// </summary>
        public static void Step(float dt)
        {
            SceneManager.Apply();
            Time.deltaTime = dt;
            Time.time += dt;
            StartNew();
            foreach (var behaviour in Active<MonoBehaviour>())
                Send(behaviour, "Update");
            // What Update made gets its Start before it can touch anything.
            StartNew();
            foreach (var body in Active<Rigidbody>())
            {
                body.transform.position += body.velocity * dt;
                body.velocity = body.velocity * Math.Max(0, 1 - body.drag * dt);
            }
            Touch();
            foreach (var timer in timers.Where(t => t.due <= Time.time).ToList())
            {
                timers.Remove(timer);
                if (!timer.owner.destroyed)
                    Run(timer.owner, timer.routine);
            }
            GUI.drawn.Clear();
            foreach (var behaviour in Active<MonoBehaviour>())
                Send(behaviour, "OnGUI");
            Object.DestroyDoomed();
            SceneManager.Apply();
            Input.previous = new HashSet<string>(Input.buttons);
        }

        static List<T> Active<T>() => GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void StartNew()
        {
            foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter once to both objects of each pair of colliders under different roots
        /// that begins to overlap while one of them is a trigger.
        /// </summary>
        static void Touch()
        {
            var colliders = Active<Collider>();
            var places = colliders.Select(c => (root: Root(c.transform), at: c.transform.position)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    float reach = a.radius + b.radius;
                    if ((a.isTrigger || b.isTrigger) && places[i].root != places[j].root
                        && (places[i].at - places[j].at).sqrMagnitude <= reach * reach)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Send(behaviour, "OnTriggerEnter", b);
                foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Send(behaviour, "OnTriggerEnter", a);
            }
            touching = now;
        }

        static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                timers.Add(new Timer { owner = owner, routine = routine, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) });
        }

        internal static void Send(MonoBehaviour target, string method, params object[] args)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var found))
                methods[key] = found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null || target.destroyed)
                return;
            try
            {
                found.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // As Unity's console does, the error is shown and the frame goes on.
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
