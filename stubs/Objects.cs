// Stand-in for the engine's object model: UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour and the inspector attributes. Lifecycle calls go through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required components, unlike Unity, which
        /// adds them.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object o) => (object)o != null && o.Alive;

        /// <summary>Copies a prefab tree (or any object tree) into the scene as "name(Clone)".</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Engine.Copy(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enter(copy);
            return copy;
        }

        /// <summary>
        /// Only a GameObject passes this cast; Unity's Destroy also takes a single component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);

        /// <summary>Returns an array of the given element type, holding the components of active objects.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.LiveObjects().SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        bool active = true;

        /// <summary>
        /// A plain field that accepts any tag, while Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene) Engine.roots.Add(this);
        }

        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

        /// <summary>In the scene, active up to its root and not destroyed: what the engine runs.</summary>
        internal bool Live => activeInHierarchy && !destroyed && Root.inScene;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Enter(this);
            else Engine.StopRoutines();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            Engine.FillEmpty(component);
            components.Add(component);
            if (Live) Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponentInParent<T>() => transform.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => transform.GetComponentInParent(type);
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();

        /// <summary>Calls the method, private too, on every component of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToList()) Engine.Send(component, methodName, value);
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var o in child.gameObject.Tree()) yield return o;
        }

        /// <summary>
        /// Exact name match only; Unity treats a name containing '/' as a path.
        /// </summary>
        public static GameObject Find(string name) => Engine.LiveObjects().FirstOrDefault(o => o.name == name);
        public static GameObject FindWithTag(string tag) => Engine.LiveObjects().FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.LiveObjects().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Alive => gameObject && !destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

        public Component GetComponentInParent(Type type)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent(type);
                if (found != null) return found;
            }
            return null;
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// Inactive descendants are searched too; Unity skips them unless includeInactive is
        /// passed.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, as Unity does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing; Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

        public void StartCoroutine(string methodName)
        {
            var method = Engine.Method(GetType(), methodName);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }
    }
}
