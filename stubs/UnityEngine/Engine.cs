// Stand-in for the Unity engine's player loop (host side): the start and the tests play the
// engine's part with Engine.Step, one frame a call, and Engine.Reset. No rendering, sound output
// or physics simulation.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const double Epsilon = 1e-5;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Scaled seconds since the start.</summary>
        internal static double time;
        static int frame;

        sealed class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
            public int notBefore;
        }

        /// <summary>
        /// Runs one frame: Awake, then Start, for components not yet started on active objects;
        /// Update; agents move; coroutines resume; due Destroys happen; the frame's presses end.
        /// </summary>
        public static void Step(float seconds = 1f / 30f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> scene = Active<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in scene.Where(b => !b.awoken))
            {
                if (Live(behaviour))
                {
                    behaviour.awoken = true;
                    Invoke(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in scene.Where(b => !b.started))
            {
                if (Live(behaviour) && behaviour.enabled)
                {
                    behaviour.started = true;
                    Invoke(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(b => b.started))
            {
                if (Live(behaviour) && behaviour.enabled)
                {
                    Invoke(behaviour, "Update");
                }
            }
            foreach (NavMeshAgent agent in Active<NavMeshAgent>().Where(a => a.enabled))
            {
                agent.Move(Time.deltaTime);
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner)
                {
                    coroutines.Remove(coroutine);
                }
                else if (frame >= coroutine.notBefore && time + Epsilon >= coroutine.resumeAt)
                {
                    Advance(coroutine);
                }
            }
            foreach (var due in destroys.Where(d => d.at <= time + Epsilon).ToList())
            {
                destroys.Remove(due);
                if (due.obj)
                {
                    due.obj.DestroyNow();
                }
            }
            Input.EndFrame();
        }

        /// <summary>For tests: an empty scene, no PlayerPrefs, no input, normal speed.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList())
            {
                o.DestroyNow();
            }
            destroys.Clear();
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Time.deltaTime = 0;
            time = 0;
            frame = 0;
            SceneManager.activeScene = new Scene();
            Application.isPlaying = true;
        }

        static bool Live(Component component) => component && component.gameObject.activeInHierarchy;

        /// <summary>GameObjects, or components, of active GameObjects, in the order they were made.</summary>
        internal static List<T> Active<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
            {
                if (o is T self)
                {
                    found.Add(self);
                }
                found.AddRange(o.components.OfType<T>());
            }
            return found;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine) =>
            Advance(new Coroutine { owner = owner, routine = routine });

        static void Advance(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
                coroutine.notBefore = frame + 1;
                if (!coroutines.Contains(coroutine))
                {
                    coroutines.Add(coroutine);
                }
            }
            else
            {
                coroutines.Remove(coroutine);
            }
        }

        /// <summary>Calls the method by name, public or private, with value when it takes one; its exceptions pass on.</summary>
        internal static object Invoke(MonoBehaviour target, string name, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
