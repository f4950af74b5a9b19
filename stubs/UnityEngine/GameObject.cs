// Stand-in for Unity's GameObject: name, tag, active state, components, messages and look-ups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool keptOnLoad;
        bool active = true;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Register(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public string tag
        {
            get => objectTag;
            // Any string is accepted as a tag, and CompareTag just gives false for an unknown one.
            // Unity rejects a tag that is not defined in the project.
            set => objectTag = value;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            // No OnEnable or OnDisable is sent on either change, though Unity sends them.
            active = value;
            if (value)
            {
                Engine.AwakeTree(this);
            }
        }

        public bool CompareTag(string t) => objectTag == t;

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        IEnumerable<Component> Live(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c));

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => Live(type).FirstOrDefault();
        public T[] GetComponents<T>() => Live(typeof(T)).Cast<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in transform.Tree())
            {
                if (go.activeInHierarchy && go.GetComponent(typeof(T)) is Component c)
                {
                    return (T)(object)c;
                }
            }
            return default;
        }

        public void SendMessage(string methodName) => Send(methodName, null, false, SendMessageOptions.RequireReceiver, false);
        public void SendMessage(string methodName, object value) => Send(methodName, value, true, SendMessageOptions.RequireReceiver, false);
        public void SendMessage(string methodName, SendMessageOptions options) => Send(methodName, null, false, options, false);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Send(methodName, value, true, options, false);
        public void BroadcastMessage(string methodName) => Send(methodName, null, false, SendMessageOptions.RequireReceiver, true);
        public void BroadcastMessage(string methodName, object value) => Send(methodName, value, true, SendMessageOptions.RequireReceiver, true);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => Send(methodName, null, false, options, true);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => Send(methodName, value, true, options, true);

        void Send(string methodName, object value, bool hasValue, SendMessageOptions options, bool children)
        {
            bool received = false;
            IEnumerable<GameObject> targets = children ? transform.Tree().ToList() : new[] { this };
            foreach (GameObject go in targets)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToList())
                {
                    if (c is MonoBehaviour && !c.destroyed)
                    {
                        received |= Messages.Invoke(c, methodName, value, hasValue);
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// This matches the whole name only. Unity's Find also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.objectTag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.objectTag == tag).ToArray();
    }
}
