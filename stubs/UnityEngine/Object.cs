// Stand-in for the Unity engine (not served by any registry): objects, components and the scene
// world, with only what the game's scripts call. The host's frame is Engine.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Copies only component types in this stub: no field values and no children, where Unity
        /// copies both.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var clone = new GameObject(source.name + "(Clone)");
            foreach (var c in source.components.ToList())
                if (!(c is Transform)) clone.AddComponent(c.GetType());
            return original is GameObject ? clone : (Object)clone.GetComponent(original.GetType());
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        /// <summary>
        /// Does nothing in this stub, while Unity keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>
        /// OnDestroy is never called in this stub, while Unity calls it on every destroyed script.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            var go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                if (c.gameObject.activeSelf && c is MonoBehaviour m) m.Call("OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (var child in go.transform.children.ToList()) DestroyImmediate(child.gameObject);
            if (go.activeSelf)
                foreach (var m in go.components.OfType<MonoBehaviour>().ToList()) m.Call("OnDisable");
            go.transform.SetParent(null);
            go.MarkDestroyed();
            Engine.world.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.world.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly bool live;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public GameObject(string name = "New Game Object") : this(name, true) { }

        // A template (live false) is what Resources.Load gives: no lifecycle, not in the scene.
        internal GameObject(string name, bool live)
        {
            this.name = name;
            this.live = live;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (live) Engine.world.Add(this);
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            // As the serializer does, every null field of a [Serializable] class gets an instance.
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var t = f.FieldType;
                if (f.GetValue(c) == null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t != typeof(string)
                    && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(t));
            }
            var m = c as MonoBehaviour;
            if (live && m != null)
            {
                m.Call("Awake");
                if (activeSelf && !m.destroyed) m.Call("OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>
        /// Scripts on child objects get no OnEnable or OnDisable here, while in Unity deactivating
        /// a parent disables them too.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Call(value ? "OnEnable" : "OnDisable");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    /// <summary>Translation only: no rotation or scale.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 TransformPoint(Vector3 point) { return position + point; }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
        }
    }
}
