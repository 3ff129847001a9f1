// Stand-in for the Unity engine (not Unity): the frame that Unity's player runs, stepped by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

namespace UnityEngine
{
    /// <summary>
    /// Game time is the frame count times a fixed 0.02 s. A coroutine that yields WaitForSeconds(1)
    /// at frame f gets resumeAt f·0.02+1, so it resumes at frame f+50. In Unity the length of a
    /// frame varies.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>Game time of one frame, in seconds.</summary>
        public const float deltaTime = 0.02f;

        /// <summary>The open scene's objects, oldest first.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
        static long frame;

        static double time => frame * (double)deltaTime;

        /// <summary>Makes an object that stays out of the scene, as a prefab.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>Runs one frame: Start, physics and triggers, Update, coroutines, videos, OnGUI, then a scene load.</summary>
        public static void Step()
        {
            frame++;
            Input.NextFrame();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                if (Send(behaviour, "Start") is IEnumerator routine)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            Physics();
            Send("Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (time >= coroutine.resumeAt - 1e-6 && coroutines.Contains(coroutine) && objects.Contains(coroutine.owner.gameObject))
                {
                    Resume(coroutine);
                }
            }
            foreach (VideoPlayer video in Components<VideoPlayer>().ToList())
            {
                video.Advance(deltaTime);
            }
            // OnGUI runs once per frame here, while Unity calls it once for each GUI event, so
            // several times a frame.
            Send("OnGUI");
            SceneManager.EndOfFrame();
        }

        internal static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            overlaps.Clear();
        }

        internal static IEnumerable<T> Components<T>()
        {
            return objects.ToList().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Components<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Send(behaviour, message);
            }
        }

        /// <summary>Calls a message method by name, private ones too; an exception is logged and the game goes on.</summary>
        static object Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static void Physics()
        {
            foreach (Rigidbody2D body in Components<Rigidbody2D>())
            {
                Vector3 position = body.transform.position;
                // Bodies only move by their velocity here, with no gravity and no stopping on
                // colliders. Unity's dynamic Rigidbody2D falls under gravity by default and
                // collides.
                body.transform.position = new Vector3(position.x + body.velocity.x * deltaTime, position.y + body.velocity.y * deltaTime, position.z);
            }
            List<Collider2D> colliders = Components<Collider2D>().Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D trigger in colliders.Where(c => c.isTrigger))
            {
                // A pair counts only when the non-trigger side has a Rigidbody2D. In Unity, a
                // Rigidbody2D on either side is enough.
                foreach (Collider2D other in colliders.Where(c => c != trigger && c.GetComponent<Rigidbody2D>() != null && trigger.IsTouching(c)))
                {
                    now.Add((trigger, other));
                }
            }
            foreach ((Collider2D, Collider2D) pair in now.Except(overlaps).ToList())
            {
                Touch(pair, "OnTriggerEnter2D");
            }
            foreach ((Collider2D, Collider2D) pair in overlaps.Except(now).ToList())
            {
                Touch(pair, "OnTriggerExit2D");
            }
            overlaps = now;
        }

        static void Touch((Collider2D trigger, Collider2D other) pair, string message)
        {
            foreach (MonoBehaviour behaviour in pair.trigger.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                Send(behaviour, message, pair.other);
            }
            foreach (MonoBehaviour behaviour in pair.other.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                Send(behaviour, message, pair.trigger);
            }
        }
    }
}
