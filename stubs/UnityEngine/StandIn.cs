// The engine stand-in's own runtime (not a Unity type): the frame loop that calls the scripts'
// messages, coroutines on game time, scene loading through what the host registered, prefabs
// for Resources, and the blank placeholders that stand for inspector references and art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        public const float FrameSeconds = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, Func<string, GameObject>> folderBuilders = new Dictionary<string, Func<string, GameObject>>();
        static readonly HashSet<string> leftEmpty = new HashSet<string>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> destroyLater = new List<KeyValuePair<float, Object>>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static int deferAwake;
        static string pendingScene;
        internal static bool buildingAsset;
        internal static string activeSceneName = "";
        internal static int activeSceneIndex = -1;

        /// <summary>Every exception that a script threw into the engine, as Unity would log it.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Every log line (Debug.Log, print, a TMP text set), in order.</summary>
        public static readonly List<string> Log = new List<string>();

        public static void WriteLine(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go, false);
            objects.Clear();
            sceneNames.Clear();
            scenes.Clear();
            prefabBuilders.Clear();
            folderBuilders.Clear();
            leftEmpty.Clear();
            loaded.Clear();
            destroyQueue.Clear();
            destroyLater.Clear();
            pendingAwake.Clear();
            pendingScene = null;
            activeSceneName = "";
            activeSceneIndex = -1;
            Exceptions.Clear();
            Log.Clear();
            Time.Reset();
            Input.Reset();
        }

        // ---- scenes and prefabs the host registers ----

        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneNames.Add(name);
            scenes[name] = build;
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabBuilders[path] = build;
            loaded.Remove(path + "|" + typeof(GameObject).FullName);
        }

        /// <summary>Every prefab under a Resources folder ("Indoor/"): built from its name when no single path was registered.</summary>
        public static void RegisterPrefabs(string folder, Func<string, GameObject> build)
        {
            folderBuilders[folder] = build;
        }

        /// <summary>An inspector reference that the scene leaves empty ("PlayerController.follower"): no placeholder is made for it.</summary>
        public static void SceneLeavesEmpty(Type script, string field)
        {
            leftEmpty.Add(script.Name + "." + field);
        }

        /// <summary>Builds an object that is not in the scene (a prefab): no messages until it is instantiated.</summary>
        public static GameObject Asset(Func<GameObject> build)
        {
            bool was = buildingAsset;
            buildingAsset = true;
            try { return build(); }
            finally { buildingAsset = was; }
        }

        internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : null; }

        internal static void RequestScene(string name)
        {
            // An unknown scene name throws here, while Unity only logs an error and loads nothing.
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            pendingScene = name;
        }

        public static void LoadSceneNow(string name)
        {
            RequestScene(name);
            LoadPending();
        }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if ((object)go.transform.parent == null) DestroyNow(go, true);
            objects.Clear();
            destroyQueue.Clear();
            destroyLater.Clear();
            activeSceneName = name;
            activeSceneIndex = sceneNames.IndexOf(name);
            deferAwake++;
            // The scene is made as in the editor: what its making seeds (a RandomTile's InitState) is not the player's random numbers.
            System.Random random = Random.generator;
            try
            {
                scenes[name]();
                foreach (GameObject go in objects.ToArray())
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb) FillInspectorFields(mb);
            }
            finally { deferAwake--; Random.generator = random; }
            FlushAwake();
        }

        public static IEnumerable<GameObject> SceneObjects { get { return objects.ToArray(); } }

        // ---- the frame loop ----

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>
        /// Only Start, Update and LateUpdate are called on scripts; Unity also sends FixedUpdate,
        /// OnGUI and the rendering messages, which never run here.
        /// </summary>
        public static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            List<MonoBehaviour> live = LiveBehaviours();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    object r = Call(mb, "Start");
                    if (r is IEnumerator e && Runs(mb)) mb.StartCoroutine(e);
                }
            foreach (MonoBehaviour mb in live)
                if (Runs(mb) && mb.started) Call(mb, "Update");
            ResumeCoroutines(false);
            // This runs once a frame, after Update and the coroutines. Unity sends trigger
            // messages from its physics step instead, which comes before Update and can run
            // several times or not at all in one frame.
            Physics2D.CheckTriggers();
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
            ResumeCoroutines(true);
            for (int i = destroyLater.Count - 1; i >= 0; i--)
                if (destroyLater[i].Key <= Time.time)
                {
                    destroyQueue.Add(destroyLater[i].Value);
                    destroyLater.RemoveAt(i);
                }
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o, true);
            destroyQueue.Clear();
            LoadPending();
            Input.EndFrame();
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.go != null && mb.go.activeInHierarchy; }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb) live.Add(mb);
            return live;
        }

        // ---- lifecycle ----

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb) || !c.go.inScene) return;
            if (deferAwake > 0) { pendingAwake.Add(mb); return; }
            if (c.go.activeInHierarchy) Wake(mb);
        }

        static void FlushAwake()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>(pendingAwake);
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in list)
                if (!mb.destroyed && !mb.awoken && mb.go.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (!go.inScene || go.activeInHierarchy == was) return;
            Propagate(go, !was);
        }

        static void Propagate(GameObject go, bool now)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (now)
                {
                    if (deferAwake > 0) { if (!mb.awoken && !pendingAwake.Contains(mb)) pendingAwake.Add(mb); }
                    else if (!mb.awoken) Wake(mb);
                    else if (mb.enabled) Call(mb, "OnEnable");
                }
                else
                {
                    foreach (Coroutine co in mb.coroutines.ToArray()) Stop(co);
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Propagate(child.gameObject, now);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!Object.Alive(obj)) return;
            if (t > 0f) destroyLater.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
            else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj, bool messages)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject, messages);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c, messages);
                Transform parent = go.transform.parent;
                if ((object)parent != null) parent.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is Transform) DestroyNow(c.go, messages);
                else
                {
                    DestroyComponent(c, messages);
                    c.go.components.Remove(c);
                }
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool messages)
        {
            if (c is MonoBehaviour mb)
            {
                foreach (Coroutine co in mb.coroutines.ToArray()) Stop(co);
                if (messages && mb.awoken && mb.go.activeInHierarchy && mb.enabled) Call(mb, "OnDisable");
                if (messages && mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- messages ----

        static MethodInfo Find(Type type, string methodName, object value)
        {
            MethodInfo none = null, one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && none == null) none = m;
                    else if (ps.Length == 1 && one == null && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) one = m;
                }
            return value != null ? one ?? none : none ?? one;
        }

        internal static object Invoke(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo m = Find(mb.GetType(), methodName, value);
            if (m == null) return null;
            return Run(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static object Call(MonoBehaviour mb, string methodName)
        {
            MethodInfo m = Find(mb.GetType(), methodName, null);
            if (m == null || m.GetParameters().Length != 0) return null;
            return Run(mb, m, null);
        }

        static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
                return null;
            }
        }

        public static void Report(Exception e)
        {
            Exceptions.Add(e);
            WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>Calls the method of that name on every script of the object; true when one had it.</summary>
        public static bool Deliver(GameObject go, string methodName, object value, bool startCoroutines)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                MethodInfo m = Find(mb.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                object r = Run(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
                if (r is IEnumerator e && startCoroutines && go.activeInHierarchy) mb.StartCoroutine(e);
            }
            return received;
        }

        // ---- coroutines ----

        internal static void Step(Coroutine c)
        {
            c.waitingFor = null;
            c.resumeFrame = Time.frameCount + 1;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Report(e);
                    Stop(c);
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                if (y is Coroutine other && !other.done)
                {
                    c.waitingFor = other;
                    return;
                }
                if (y is Coroutine) continue;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                c.waitingFor = y;
                return;
            }
            Finish(c);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.coroutines.Remove(c);
        }

        internal static void Stop(Coroutine c)
        {
            if (c.done) return;
            Finish(c);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    if (c.done || !mb.go.activeInHierarchy) continue;
                    object w = c.waitingFor;
                    bool ready;
                    // Any other yielded value, WaitForFixedUpdate included, waits exactly one
                    // frame here. Unity resumes WaitForFixedUpdate after its next physics step.
                    if (w is WaitForEndOfFrame) ready = endOfFrame;
                    else if (endOfFrame) ready = false;
                    else if (w is Coroutine other) ready = other.done;
                    else if (w is WaitForSeconds) ready = Time.time >= c.resumeAt && Time.frameCount >= c.resumeFrame;
                    else ready = Time.frameCount >= c.resumeFrame;
                    if (ready) Step(c);
                }
        }

        // ---- Instantiate ----

        static readonly HashSet<string> engineBookkeeping = new HashSet<string> { "go", "children", "parentTransform", "coroutines", "awoken", "started", "destroyed", "instanceId" };

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.go;
            if (source == null) return original.Copy();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasAsset = buildingAsset;
            buildingAsset = false;
            deferAwake++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, position.HasValue);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally
            {
                deferAwake--;
                buildingAsset = wasAsset;
            }
            if (deferAwake == 0) FlushAwake();
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.placeholder = source.placeholder;
            copy.activeSelfFlag = source.activeSelfFlag;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.go = copy;
                cc.handedOut = c.handedOut;
                copy.components.Add(cc);
                map[c] = cc;
                StandIn.ComponentAdded(cc);
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentTransform = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || engineBookkeeping.Contains(f.Name)) continue;
                    bool inEngine = t.Assembly == typeof(Object).Assembly;
                    if (!inEngine && !Serialized(f)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : value;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // A reference to a plain serializable class or struct holder is shared between the
            // original and the clone here. Unity's Instantiate gives the clone its own copy of
            // such values.
            return value;
        }

        // ---- placeholders ----

        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>();

        /// <summary>Which concrete engine type stands for an abstract one that the code asks for (Collider2D, TileBase, ...).</summary>
        public static void Concrete(Type asked, Type made) { concrete[asked] = made; }

        static Type Made(Type t)
        {
            if (concrete.TryGetValue(t, out Type m)) return m;
            return t.IsAbstract ? null : t;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        /// <summary>A blank stand-in for an inspector reference or missing art, of the type the code asks for.</summary>
        public static Object Placeholder(Type type, string name, Transform parent)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, true);
                go.placeholder = true;
                if (parent != null) go.transform.SetParent(parent, false);
                if (type == typeof(GameObject)) return go;
                if (type == typeof(Transform)) return go.transform;
                return go.GetComponent(type);
            }
            Type made = Made(type);
            if (made == null) return null;
            Object o = (Object)Activator.CreateInstance(made, true);
            o.name = name;
            return o;
        }

        internal static Component HandOut(GameObject go, Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || !IsEngineType(type) || typeof(MonoBehaviour) == type) return null;
            if (type == typeof(RectTransform)) return RectTransform.Replace(go.transform);
            Type made = Made(type);
            if (made == null) return null;
            Component c = go.AddComponent(made);
            c.handedOut = true;
            return c;
        }

        /// <summary>A placeholder for an inspector reference: a blank object (a panel, a marker) starts hidden, as a scene keeps them until the code shows one.</summary>
        static Object InspectorPlaceholder(Type type, string name)
        {
            Object o = Placeholder(type, name, null);
            if (o is GameObject go) go.SetActive(false);
            return o;
        }

        /// <summary>Fills each inspector reference of a script that the scene left empty with a placeholder.</summary>
        public static void FillInspectorFields(MonoBehaviour mb)
        {
            for (Type t = mb.GetType(); t != null && !IsEngineType(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.IsInitOnly || leftEmpty.Contains(t.Name + "." + f.Name)) continue;
                    Type ft = f.FieldType;
                    object value = f.GetValue(mb);
                    if (ft == typeof(string))
                    {
                        if (value == null) f.SetValue(mb, "");
                    }
                    else if (Inspectable(ft))
                    {
                        // An unassigned reference is filled with a blank object (a GameObject one
                        // starts inactive), where Unity leaves it null. Only a field named through
                        // SceneLeavesEmpty stays null.
                        if (!Object.Alive((Object)value)) f.SetValue(mb, InspectorPlaceholder(ft, f.Name));
                    }
                    else if (ft.IsArray && Inspectable(ft.GetElementType()))
                    {
                        Array a = (Array)value ?? Array.CreateInstance(ft.GetElementType(), 0);
                        for (int i = 0; i < a.Length; i++)
                            if (!Object.Alive((Object)a.GetValue(i))) a.SetValue(InspectorPlaceholder(ft.GetElementType(), f.Name + " " + i), i);
                        f.SetValue(mb, a);
                    }
                }
        }

        static bool Inspectable(Type t) { return typeof(Object).IsAssignableFrom(t) && IsEngineType(t) && t != typeof(MonoBehaviour); }

        // ---- Resources ----

        internal static Object Load(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            if (loaded.TryGetValue(key, out Object o) && Object.Alive(o)) return o;
            o = null;
            string folder = path.Substring(0, path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject) && prefabBuilders.TryGetValue(path, out Func<GameObject> build))
                o = Asset(build);
            if (o == null && type == typeof(GameObject) && folder.Length > 0 && folderBuilders.TryGetValue(folder, out Func<string, GameObject> buildNamed))
                o = Asset(() => buildNamed(path.Substring(folder.Length)));
            // A path with nothing registered gives a blank object named after its last segment,
            // for GameObject and every other type. Unity's Resources.Load gives null for such a
            // path.
            if (o == null)
            {
                string last = path.Substring(path.LastIndexOf('/') + 1);
                bool was = buildingAsset;
                buildingAsset = true;
                try { o = Placeholder(type, last, null); }
                finally { buildingAsset = was; }
            }
            loaded[key] = o;
            return o;
        }

        /// <summary>How many sub-assets LoadAll gives for a sheet: enough for every id the code uses.</summary>
        public static int SheetSize = 1000;

        internal static Object[] LoadAll(string path, Type type)
        {
            string last = path.Substring(path.LastIndexOf('/') + 1);
            // This always gives SheetSize entries, each a cached blank object, whatever the path.
            // Unity gives only the assets found there, which may be none.
            Object[] all = new Object[SheetSize];
            for (int i = 0; i < all.Length; i++)
            {
                string key = path + "_" + i + "|" + type.FullName;
                if (!loaded.TryGetValue(key, out Object o))
                    loaded[key] = o = Placeholder(type, last + "_" + i, null);
                all[i] = o;
            }
            return all;
        }
    }
}
