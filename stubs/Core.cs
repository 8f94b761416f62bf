// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the script attributes): only what the game's scripts call.
// StandIn.Host runs the frames; nothing here renders or simulates physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public override string ToString() { return name; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || IsNull(a) && IsNull(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (!ReferenceEquals(obj, null)) Host.ScheduleDestroy(obj, Time.time + t); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here. Unity also clones a component and returns the
            // copy's component.
            GameObject clone = Host.Clone((GameObject)original);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.Wake(clone);
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (Find(need.type) == null) AddComponent(need.type);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (transform != null && activeInHierarchy) Host.Wake(c);
            return c;
        }

        internal Component Find(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        public T GetComponentInChildren<T>()
        {
            T mine = GetComponent<T>();
            if (mine != null) return mine;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) Host.Call(c, methodName, value);
        }

        /// <summary>
        /// This matches the name only. Unity also accepts a path of names split by slashes.
        /// </summary>
        public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// An undefined tag finds nothing here (null, or an empty array below), where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    public class ScriptableObject : Object { }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// Position is in world space, and children do not follow when it changes, unlike Unity,
        /// where moving a parent moves its children.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// This is the same as eulerAngles. Unity gives this rotation relative to the parent.
        /// </summary>
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
}
