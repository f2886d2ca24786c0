// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): only the members the game's scripts use, with Unity's lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj) { if (obj) UnityPlayer.pendingDestroy.Add(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            // A non-root object silently marks its root, which keeps the whole tree across loads,
            // whereas Unity logs a warning when DontDestroyOnLoad is given an object that is not a
            // root.
            Transform t = obj is GameObject g ? g.transform : ((Component)obj).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }

        // Copies the object, its children and its components' fields; the copy is named "X(Clone)".
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject copy = UnityPlayer.Copy(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            UnityPlayer.Activate(copy);
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return UnityPlayer.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.LiveComponents).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            UnityPlayer.objects.Add(this);
        }

        internal IEnumerable<Component> LiveComponents { get { return components.Where(c => !c.destroyed); } }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject g in child.gameObject.Subtree()) yield return g;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> wasActive = Subtree().Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (UnityPlayer.building) return;
            if (value) UnityPlayer.Activate(this);
            else foreach (GameObject g in wasActive) UnityPlayer.Deactivate(g);
        }

        /// <summary>
        /// Only compares strings, whereas Unity logs an error when the tag is not defined in the
        /// project.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.owner = this;
            // Unset public strings are "" and unset arrays empty, as Unity serializes them.
            foreach (System.Reflection.FieldInfo f in typeof(T).GetFields().Where(f => !f.IsStatic && f.GetValue(c) == null))
            {
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
            components.Add(c);
            if (c is MonoBehaviour mb && !UnityPlayer.building && activeInHierarchy) UnityPlayer.Wake(mb);
            return c;
        }

        public T GetComponent<T>() { return LiveComponents.OfType<T>().FirstOrDefault(); }
        internal Component GetComponent(Type type) { return LiveComponents.FirstOrDefault(type.IsInstanceOfType); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        // Only active objects are searched, as with Unity's default.
        public T[] GetComponentsInChildren<T>()
        {
            return Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.LiveComponents.OfType<T>()).ToArray();
        }

        public void SendMessage(string methodName) { UnityPlayer.Message(this, methodName, null); }

        public static GameObject Find(string name)
        {
            // Compares names only, so a path such as "A/B" finds nothing here, whereas Unity's
            // GameObject.Find also follows paths separated by slashes.
            return UnityPlayer.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is never assigned gives an empty array here, whereas Unity throws when
            // the tag is not defined in the project's tag list.
            return UnityPlayer.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    UnityPlayer.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return UnityPlayer.StartCoroutine(this, routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            UnityPlayer.invokes.Add(new UnityPlayer.Invoke { owner = this, method = methodName, next = UnityPlayer.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            foreach (UnityPlayer.Invoke i in UnityPlayer.invokes.Where(i => i.owner == this)) i.cancelled = true;
            UnityPlayer.invokes.RemoveAll(i => i.cancelled);
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
