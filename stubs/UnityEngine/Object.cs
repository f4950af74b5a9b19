// Stand-in for Unity's Object, Component, Behaviour and MonoBehaviour, and the inspector
// attributes. A destroyed object compares equal to null, as in Unity.
using System;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool destroyQueued;
        string objectName;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Only the name is returned; Unity's ToString also adds the type in brackets after the
        /// name.
        /// </summary>
        public override string ToString() => name;

        public static Object Instantiate(Object original) => Engine.Clone(original, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Clone(original, position, rotation);

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Engine.Clone(original, position, rotation);

        /// <summary>The components of that type on the active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            System.Linq.Enumerable.ToArray(System.Linq.Enumerable.SelectMany(Engine.Live(), g => g.GetComponents<T>()));

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.QueueDestroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.keptOnLoad = true;
            }
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public override string name
        {
            get => owner.name;
            set => owner.name = value;
        }

        public string tag
        {
            get => owner.tag;
            set => owner.tag = value;
        }

        public bool CompareTag(string t) => owner.CompareTag(t);
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();

        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
        public void SendMessage(string methodName, SendMessageOptions options) => owner.SendMessage(methodName, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) =>
            owner.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName) => owner.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object value) => owner.BroadcastMessage(methodName, value);
        public void BroadcastMessage(string methodName, SendMessageOptions options) =>
            owner.BroadcastMessage(methodName, options);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) =>
            owner.BroadcastMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            // The setter only stores the flag, whereas in Unity changing it on an active object
            // also calls OnEnable or OnDisable.
            set => isEnabled = value;
        }

        public bool isActiveAndEnabled => isEnabled && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public static void print(object message) => Debug.Log(message);
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped, whereas Unity's attribute keeps it and lists the component
        /// under that path in its Add Component menu.
        /// </summary>
        public AddComponentMenu(string menuName) { }
    }
}
