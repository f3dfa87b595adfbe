// A stand-in for the Unity engine: only the members that the game's scripts call, and the
// engine's own part that they rest on, a frame loop on simulated time (Engine.Step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's own part: the objects of the loaded scene and one frame on simulated time.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Calls each new script's Start once, then every FixedUpdate and Update, then resumes
        /// the coroutines whose wait has passed.
        /// </summary>
        public static void Step()
        {
            // Scripts are gathered whether or not their object is active, unlike Unity, which runs
            // no Start, Update or coroutines on an inactive GameObject.
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            scripts.ForEach(s => s.Call("FixedUpdate"));
            scripts.ForEach(s => s.Call("Update"));
            scripts.ForEach(s => s.Resume());
            Time.frameCount++;
        }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is fixed at 0.02 s in this stub, whereas Unity measures each frame's real
        /// duration.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static int frameCount;
        public static float time => frameCount * deltaTime;
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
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

        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        /// <summary>
        /// Moves at most maxDistanceDelta towards target, landing on it rather than passing it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(System.Numerics.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        System.Numerics.Quaternion Numerics => new System.Numerics.Quaternion(x, y, z, w);

        public static Quaternion identity => new Quaternion(System.Numerics.Quaternion.Identity);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Numerics * b.Numerics);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            System.Numerics.Vector3 unit = System.Numerics.Vector3.Normalize(new System.Numerics.Vector3(axis.x, axis.y, axis.z));
            return new Quaternion(System.Numerics.Quaternion.CreateFromAxisAngle(unit, angle / Mathf.Rad2Deg));
        }

        /// <summary>
        /// Turns from towards to by at most maxDegreesDelta degrees.
        /// </summary>
        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float dot = MathF.Min(MathF.Abs(System.Numerics.Quaternion.Dot(from.Numerics, to.Numerics)), 1);
            float angle = 2 * MathF.Acos(dot) * Mathf.Rad2Deg;
            if (angle <= maxDegreesDelta)
            {
                return to;
            }
            return new Quaternion(System.Numerics.Quaternion.Slerp(from.Numerics, to.Numerics, maxDegreesDelta / angle));
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Turns in its own space: z first, then x, then y, as Unity's Euler angles do.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.AngleAxis(yAngle, new Vector3(0, 1, 0)) * Quaternion.AngleAxis(xAngle, Vector3.right) * Quaternion.AngleAxis(zAngle, Vector3.forward);
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            // Only the flag changes here: unlike Unity, deactivating does not stop the object's
            // coroutines or its scripts' updates.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Canvas : Component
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

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<Coroutine> coroutines = new List<Coroutine>();

        class Coroutine
        {
            public string name;
            public IEnumerator routine;
            public int wakeFrame;
        }

        public void StartCoroutine(string methodName)
        {
            Run(new Coroutine { name = methodName, routine = (IEnumerator)Call(methodName) });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Run(new Coroutine { routine = routine });
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.RemoveAll(c => c.name == methodName);
        }

        internal object Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, null);
        }

        internal void Resume()
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.wakeFrame <= Time.frameCount).ToList())
            {
                Run(coroutine);
            }
        }

        /// <summary>
        /// Runs the coroutine up to its next yield, where it waits out its WaitForSeconds, or else
        /// one frame.
        /// </summary>
        void Run(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (coroutine.routine.MoveNext())
            {
                // Any yielded value other than WaitForSeconds, a nested IEnumerator included,
                // waits one frame here, unlike Unity, which runs a nested routine to its end
                // first; WaitForSeconds is rounded to whole frames, so 0.5 s becomes 25 frames.
                int frames = coroutine.routine.Current is WaitForSeconds wait ? (int)MathF.Round(wait.seconds / Time.deltaTime) : 1;
                coroutine.wakeFrame = Time.frameCount + frames;
                coroutines.Add(coroutine);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
    }

    public class Button : Component
    {
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build index that LoadScene asked for, or -1: the host swaps the scene after the frame.
        /// </summary>
        public static int requested = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            requested = sceneBuildIndex;
        }
    }
}
