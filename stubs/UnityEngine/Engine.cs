// Stand-in for Unity's player loop, the host's side of the engine: the frame step with Awake, Start,
// FixedUpdate, Update and LateUpdate, Instantiate's copy, Destroy at the end of the frame, scene
// loads, and magic methods and messages found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static bool inFrame;
        static int sceneToLoad = -1;
        static double fixedTime;

        /// <summary>What Debug.LogError and failing scripts wrote, for the host to read.</summary>
        public static readonly List<string> errors = new List<string>();

        internal static void Register(GameObject go) => objects.Add(go);

        internal static IEnumerable<GameObject> Live() =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        /// <summary>A component added by a script awakes at once; one added by the host awakes at the next frame.</summary>
        internal static void Added(Component c)
        {
            // Outside Step, a script added here waits for the next frame's Awake pass. Unity's
            // AddComponent instead runs Awake before it returns when the object is active.
            if (inFrame && c is MonoBehaviour b && c.gameObject.activeInHierarchy)
            {
                Awake(b);
            }
        }

        internal static void AwakeTree(GameObject root)
        {
            // Re-activating an object outside Step defers Awake to the next frame, and SetActive
            // sends no OnEnable. Unity runs Awake and OnEnable during SetActive(true).
            if (inFrame)
            {
                AwakeNow(root);
            }
        }

        static void AwakeNow(GameObject root)
        {
            foreach (GameObject go in root.transform.Tree().ToList())
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                    {
                        Awake(b);
                    }
                }
            }
        }

        static void Awake(MonoBehaviour b)
        {
            if (!b.awoken && !b.destroyed)
            {
                b.awoken = true;
                Messages.Invoke(b, "Awake", null, false);
            }
        }

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
        public static void Step(float dt = 0.02f)
        {
            inFrame = true;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame(dt);
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList())
            {
                AwakeNow(go);
            }
            StartPass();
            fixedTime += dt * Time.timeScale;
            // Every owed fixed step runs, with no limit per frame. Unity caps a frame's catch-up
            // by Time.maximumDeltaTime. A dt of 1 second at the default 0.02 gives 50 FixedUpdate
            // calls here.
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                // Time.time keeps the frame's value during FixedUpdate. In Unity it reads as the
                // fixed time inside FixedUpdate.
                Call("FixedUpdate");
            }
            Time.deltaTime = dt * Time.timeScale;
            StartPass();
            Call("Update");
            Call("LateUpdate");
            inFrame = false;
            FlushDestroys();
            Input.EndFrame();
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                LoadNow(index);
            }
        }

        /// <summary>Runs frames of dt seconds until the given time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt)
            {
                Step(dt);
            }
        }

        static IEnumerable<MonoBehaviour> Running() =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void StartPass()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<MonoBehaviour> waiting = Running().Where(b => b.awoken && !b.started && b.enabled).ToList();
                if (waiting.Count == 0)
                {
                    return;
                }
                foreach (MonoBehaviour b in waiting)
                {
                    if (!b.destroyed && !b.started && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.destroyQueued)
                    {
                        b.started = true;
                        Messages.Invoke(b, "Start", null, false);
                    }
                }
            }
        }

        static void Call(string method)
        {
            foreach (MonoBehaviour b in Running())
            {
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    Messages.Invoke(b, method, null, false);
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            // Destroying a Transform is dropped without any message. Unity logs an error that this
            // is not permitted.
            if (obj is null || obj.destroyed || obj.destroyQueued || obj is Transform)
            {
                return;
            }
            obj.destroyQueued = true;
            destroyQueue.Add(obj);
        }

        static void FlushDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> batch = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        /// <summary>
        /// No OnDestroy or OnDisable is sent to the scripts removed here. Unity calls OnDestroy on
        /// each one.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject g in go.transform.Tree().ToList())
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                    objects.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        internal static void RequestLoad(int buildIndex)
        {
            if (inFrame)
            {
                sceneToLoad = buildIndex;
            }
            else
            {
                LoadNow(buildIndex);
            }
        }

        static void LoadNow(int buildIndex)
        {
            FlushDestroys();
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList())
            {
                DestroyNow(go);
            }
            SceneManagement.SceneManager.Loaded(buildIndex);
        }

        /// <summary>Removes every object and restores time, input and scene state, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                DestroyNow(go);
            }
            objects.Clear();
            destroyQueue.Clear();
            errors.Clear();
            sceneToLoad = -1;
            fixedTime = 0;
            inFrame = false;
            Time.timeScale = 1f;
            Time.time = 0;
            Input.Clear();
            SceneManagement.SceneManager.Loaded(-1, false);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, (Component)pair.Value, map);
                }
            }
            copy.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            AwakeNow(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            if (!source.activeSelf)
            {
                go.SetActive(false);
            }
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
            {
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static readonly Assembly engineAssembly = typeof(Engine).Assembly;

        /// <summary>
        /// Copies what Unity serialises: every field of the engine's own components, and the public or
        /// [SerializeField] fields of scripts. References into the copied object point to the copy.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly && t.Assembly != engineAssembly)
                    {
                        continue;
                    }
                    if (t.Assembly == engineAssembly || f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array a when a.Rank == 1:
                    Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        arr.SetValue(Remap(a.GetValue(i), map), i);
                    }
                    return arr;
                // Arrays of more than one dimension get a shallow copy here. Unity does not
                // serialise them.
                case Array a:
                    return a.Clone();
                // Dictionaries are copied entry by entry here. Unity does not serialise them, so
                // in Unity the copy keeps what the new component's own initialisers set.
                case IDictionary d:
                    IDictionary nd = (IDictionary)Activator.CreateInstance(d.GetType());
                    foreach (DictionaryEntry e in d)
                    {
                        nd[e.Key] = Remap(e.Value, map);
                    }
                    return nd;
                case IList l when value.GetType().IsGenericType:
                    IList nl = (IList)Activator.CreateInstance(l.GetType());
                    foreach (object item in l)
                    {
                        nl.Add(Remap(item, map));
                    }
                    return nl;
                default:
                    return value;
            }
        }
    }

    /// <summary>Calls methods by name on a script's class and its base classes, public or private.</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            if (!cache.TryGetValue((type, name), out MethodInfo[] found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1));
                }
                found = list.ToArray();
                cache[(type, name)] = found;
            }
            return found;
        }

        /// <summary>True when the script has a method of that name.</summary>
        internal static bool Invoke(Component target, string name, object value, bool hasValue)
        {
            MethodInfo[] methods = Find(target.GetType(), name);
            if (methods.Length == 0)
            {
                return false;
            }
            MethodInfo m = null;
            object[] args = null;
            if (hasValue)
            {
                m = methods.FirstOrDefault(x => x.GetParameters().Length == 1 && Accepts(x.GetParameters()[0].ParameterType, value));
                args = new[] { value };
            }
            if (m == null)
            {
                m = methods.FirstOrDefault(x => x.GetParameters().Length == 0);
                args = null;
            }
            if (m == null)
            {
                Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name +
                    (hasValue ? ": no overload takes " + value : ": calling with no parameters but the function requires 1."));
                return true;
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(target.GetType().Name + "." + name + ": " + e.InnerException);
            }
            return true;
        }

        static bool Accepts(Type type, object value) =>
            value == null ? !type.IsValueType : type.IsInstanceOfType(value);
    }
}
