// Stand-in for Unity's Object and GameObject: names, activation, components, Instantiate and
// Destroy, SendMessage by reflection. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int instanceId = ++nextId;
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal int GetInstanceID() { return instanceId; }

        /// <summary>
        /// Writes the short type name, as "Player (GameObject)", where Unity writes the namespace
        /// too, as "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        internal Object Copy()
        {
            Object o = (Object)MemberwiseClone();
            o.instanceId = ++nextId;
            o.name = name + "(Clone)";
            return o;
        }

        internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

        public static implicit operator bool(Object o) { return Alive(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool aAlive = Alive(a), bAlive = Alive(b);
            if (!aAlive || !bAlive) return aAlive == bAlive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }

        public override int GetHashCode() { return instanceId; }

        public static Object Instantiate(Object original) { return StandIn.Clone(original, null, null, null); }

        public static Object Instantiate(Object original, Transform parent) { return StandIn.Clone(original, null, null, parent); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return StandIn.Clone(original, position, rotation, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return StandIn.Clone(original, position, rotation, parent); }

        public static T Instantiate<T>(T original) where T : Object { return (T)StandIn.Clone(original, null, null, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)StandIn.Clone(original, null, null, parent); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)StandIn.Clone(original, position, rotation, null); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)StandIn.Clone(original, position, rotation, parent); }

        public static void Destroy(Object obj) { StandIn.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { StandIn.Destroy(obj, t); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool inScene;
        /// <summary>Inspector placeholders hand out the engine components and children the scene would have given them.</summary>
        internal bool placeholder;
        /// <summary>
        /// A plain field that takes any string, unlike Unity, whose tag setter throws for a tag the
        /// project doesn't define.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is kept, unlike Unity, which logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool addTransform)
        {
            this.name = name;
            inScene = !StandIn.buildingAsset;
            if (addTransform) AddComponent(typeof(Transform));
            if (inScene) StandIn.Register(this);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfFlag) return false;
                Transform parent = transform.parent;
                return (object)parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            StandIn.ActivationChanged(this, was);
        }

        public Component AddComponent(Type type)
        {
            Component c = type == typeof(Transform) && components.Count > 0 ? null : (Component)Activator.CreateInstance(type, true);
            if (c == null) return transform;
            // Adding a RectTransform to an object that already has a Transform throws here,
            // whereas Unity swaps the RectTransform in for the Transform.
            if (c is Transform && components.Count > 0) throw new InvalidOperationException("Can't add a second Transform to " + name);
            c.go = this;
            components.Add(c);
            StandIn.ComponentAdded(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            if (placeholder) return StandIn.HandOut(this, type);
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            if (all.Length > 0) return all[0];
            return placeholder ? GetComponent<T>() : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children.ToArray())
                Collect(child.gameObject, includeInactive, found);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = activeInHierarchy && StandIn.Deliver(this, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Transform t in GetComponentsInChildren<Transform>())
                received |= StandIn.Deliver(t.gameObject, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
    }
}
