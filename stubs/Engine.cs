// Stand-in for the engine's player loop: the scene's objects, the scenes the start registers,
// the frame (Start, FixedUpdate, physics, Update, coroutines, destroys with OnDestroy, scene load),
// coroutines, prefab copies and script messages; with Time, WaitForSeconds and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int lastFrame;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        internal static string pendingScene;
        internal static double time;
        static int frame;

        /// <summary>Registers the code that builds a scene, for SceneManager.LoadScene.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>A prefab: built like an object, but not in the scene until Instantiate copies it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>Every object of the scene, active or not, in hierarchy order.</summary>
        public static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(r => r.Tree());

        internal static IEnumerable<GameObject> LiveObjects() => SceneObjects().Where(o => o.Live);

        /// <summary>Runs one frame of the given length.</summary>
        public static void Frame(float deltaTime)
        {
            LoadPendingScene();
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            RunStarts();
            // FixedUpdate runs exactly once per frame here, after Start and before Update, with
            // the frame's own deltaTime, unlike Unity, which runs it zero or more times per frame
            // on a fixed timestep and reports fixedDeltaTime inside it.
            SendToStarted("FixedUpdate");
            Physics2D.Step(deltaTime);
            SendToStarted("Update");
            foreach (var routine in routines.ToList())
                if (routines.Contains(routine) && routine.lastFrame != frame && time + 1e-6 >= routine.resumeAt) Step(routine);
            for (int i = 0; i < doomed.Count; i++) Remove(doomed[i]);
            doomed.Clear();
            StopRoutines();
            LoadPendingScene();
        }

        static void RunStarts()
        {
            List<Component> waiting;
            while ((waiting = LiveComponents().Where(c => !c.started).ToList()).Count > 0)
                foreach (var c in waiting)
                    if (c.gameObject.Live && Enabled(c))
                    {
                        c.started = true;
                        Send(c, "Start");
                    }
        }

        static IEnumerable<Component> LiveComponents() => LiveObjects().SelectMany(o => o.components.ToList()).Where(Enabled);

        static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;

        static void SendToStarted(string message)
        {
            foreach (var c in LiveComponents().ToList())
                if (c.started && c.gameObject.Live && Enabled(c)) Send(c, message);
        }

        static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            var name = pendingScene;
            pendingScene = null;
            foreach (var root in roots.ToList()) Remove(root);
            routines.Clear();
            Physics2D.Clear();
            // A name that was never registered throws KeyNotFoundException here, after the old
            // scene has already been torn down, unlike Unity, which logs an error and keeps the
            // current scene.
            scenes[name]();
        }

        internal static void Destroy(GameObject o)
        {
            if (o != null && !doomed.Contains(o)) doomed.Add(o);
        }

        static void Remove(GameObject o)
        {
            foreach (var part in o.Tree().Where(p => !p.destroyed).ToList())
            {
                foreach (var c in part.components.Where(c => c.awake).ToList()) Send(c, "OnDestroy");
                part.destroyed = true;
            }
            if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
            roots.Remove(o);
        }

        /// <summary>Runs Awake and OnEnable for the components of an object tree that has just come alive.</summary>
        internal static void Enter(GameObject o)
        {
            foreach (var part in o.Tree().Where(p => p.Live).ToList())
                foreach (var c in part.components.ToList()) Wake(c);
        }

        internal static void Wake(Component c)
        {
            if (!c.awake)
            {
                c.awake = true;
                Send(c, "Awake");
            }
            if (Enabled(c)) Send(c, "OnEnable");
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(Members).FirstOrDefault(m => m.Name == name);
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Calls a script's method by name, if it has one; a throw is logged and the frame goes on.</summary>
        internal static void Send(Component c, string message, object value = null)
        {
            var method = Method(c.GetType(), message);
            if (method == null) return;
            try
            {
                method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (!owner.gameObject.Live)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return;
            }
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            routine.lastFrame = frame;
            try
            {
                if (routine.steps.MoveNext())
                {
                    // Only WaitForSeconds delays a coroutine here; every other yielded value,
                    // whether null, a nested IEnumerator or a Coroutine, resumes it on the next
                    // frame, unlike Unity, which waits for a yielded IEnumerator or Coroutine to
                    // finish before resuming.
                    routine.resumeAt = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            routines.Remove(routine);
        }

        /// <summary>Stops the coroutines of scripts whose object is no longer active or has gone.</summary>
        internal static void StopRoutines() => routines.RemoveAll(r => !r.owner.gameObject.Live);

        /// <summary>Instantiate's copy: every component with its inspector values, inner references pointing at the copies.</summary>
        internal static GameObject Copy(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (var field in SerializedFields(from.GetType()))
                        field.SetValue(pair.Value, Mapped(field.GetValue(from), map));
            copy.inScene = true;
            roots.Add(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name, false) { tag = source.tag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            copy.SetActive(source.activeSelf);
            foreach (var c in source.components.Where(c => !(c is Transform))) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Mapped(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var inner) ? inner : o;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Mapped(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        /// <summary>The public and [SerializeField] fields of a component, as the engine's serializer keeps them.</summary>
        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Members))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        /// <summary>A null serialized array or string starts empty, as the engine's serializer leaves it.</summary>
        internal static void FillEmpty(Component c)
        {
            foreach (var f in SerializedFields(c.GetType()))
                if (f.GetValue(c) == null)
                {
                    if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame (or at the start of the next, between frames).</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
