// Stand-in for the Unity engine's player loop: lifecycle calls, frames, Invoke, coroutines, deferred Destroy,
// Instantiate and scene loads. Engine is the host-facing side: the host advances frames, presses keys, sets the
// data folder, registers Resources and builds the scene the game asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static string pendingScene;
        static AsyncOperation pendingLoad;
        static bool loading, endOfFrame;
        static int frameCount;
        static float scaledTime;
        static string dataPath = Path.Combine(Path.GetTempPath(), "game-data");

        /// <summary>Told the name of each scene the game loads; it builds that scene's objects.</summary>
        public static Action<string> SceneBuilder;

        internal static event Action<float> Tick;

        public static string DataPath
        {
            get { return dataPath; }
            set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.Reload(); }
        }

        public static void AddResource(string path, Object asset) { resources[path] = asset; }

        /// <summary>A prefab: an object outside the scene that only Instantiate brings to life.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.isAsset = true;
            return prefab;
        }

        public static void Press(KeyCode key) { Input.down.Add(key); }

        public static void Release(KeyCode key) { Input.up.Add(key); }

        /// <summary>Empties the scene, the timers and the saved data folder, for a fresh start.</summary>
        public static void Reset(string newDataPath)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear(); invokes.Clear(); coroutines.Clear(); toDestroy.Clear(); resources.Clear();
            Input.down.Clear(); Input.up.Clear();
            pendingScene = null; pendingLoad = null; Tick = null; SceneBuilder = null;
            Time.timeScale = 1;
            DataPath = newDataPath;
        }

        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.live && !b.started).ToList())
                if (b.live && !b.started) { b.started = true; Call(b, "Start", null); }
            // Each frame calls only Start and Update by name; FixedUpdate, LateUpdate and OnGUI
            // are never called, unlike Unity's player loop.
            foreach (MonoBehaviour b in Behaviours())
                if (b.live && b.started) Call(b, "Update", null);
            foreach (var due in invokes.Where(i => i.due <= scaledTime).ToList())
            {
                invokes.Remove(due);
                if (due.owner) Call(due.owner, due.method, null);
            }
            foreach (Coroutine c in coroutines.ToList())
                if (Alive(c) && Ready(c)) Step(c);
            Tick?.Invoke(Time.deltaTime);
            endOfFrame = true;
            foreach (Coroutine c in coroutines.ToList())
                if (Alive(c) && c.wait is WaitForEndOfFrame && !(c.stepFrame == frameCount && c.steppedAtEnd)) Step(c);
            endOfFrame = false;
            coroutines.RemoveAll(c => c.done);
            foreach (Object o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            Input.down.Clear(); Input.up.Clear();
            if (pendingLoad != null)
            {
                // Loading runs at a fixed pace instead of Unity's real progress: each frame adds
                // 0.3, capped at 0.9, so from 0 the first three frames give 0.3, 0.6 and 0.9, and
                // the fourth loads the scene, setting progress to 1 and isDone.
                if (pendingLoad.progress < 0.9f) pendingLoad.progress = Math.Min(0.9f, pendingLoad.progress + 0.3f);
                else { AsyncOperation op = pendingLoad; pendingLoad = null; LoadNow(op.sceneName); op.progress = 1; op.isDone = true; }
            }
            if (pendingScene != null) { string name = pendingScene; pendingScene = null; LoadNow(name); }
        }

        internal static void LoadScene(string name) { pendingScene = name; }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            pendingLoad = new AsyncOperation { sceneName = name };
            return pendingLoad;
        }

        static void LoadNow(string name)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) DestroyNow(go);
            loading = true;
            try { SceneBuilder?.Invoke(name); }
            finally { loading = false; }
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Sync(go);
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static List<Object> LiveObjects(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in objects.Where(o => o.activeInHierarchy))
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                found.AddRange(go.components.Where(type.IsInstanceOfType));
            }
            return found;
        }

        /// <summary>Brings each behaviour under go in line with its object's state: Awake on first activation,
        /// then OnEnable or OnDisable; a deactivated object's coroutines stop.</summary>
        internal static void Sync(GameObject go)
        {
            if (loading) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                bool active = go.activeInHierarchy;
                if (active && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
                bool wanted = go.activeInHierarchy && b.enabled && !b.destroyed;
                if (wanted && !b.live) { b.live = true; Call(b, "OnEnable", null); }
                else if (!wanted && b.live) { b.live = false; Call(b, "OnDisable", null); }
                if (!go.activeInHierarchy) foreach (Coroutine c in coroutines.Where(c => c.owner == b)) c.done = true;
            }
            foreach (Transform child in go.transform.children.ToList()) Sync(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.destroyed) return;
                go.destroyed = true;
                Sync(go);
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component component && !component.destroyed)
            {
                if (component is MonoBehaviour b)
                {
                    if (b.live) { b.live = false; Call(b, "OnDisable", null); }
                    if (b.awoken) Call(b, "OnDestroy", null);
                }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject or a Component can be copied here; Unity's Instantiate also copies
            // other objects such as materials.
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            // References to objects inside the copied tree are redirected to their clones in every
            // field, private and unserialized ones too, and inside arrays and generic lists;
            // Unity's Instantiate redirects them only in serialized fields.
            foreach (Object clone in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = clone.GetType(); t.Assembly == typeof(Component).Assembly && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(AnyInstance))
                        field.SetValue(clone, Remap(field.GetValue(clone), map));
            Sync(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, where Unity adds "(Clone)" to the name of the
            // copied root.
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelfFlag = source.activeSelfFlag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) { copy.transform.SetParent(parent); }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)c.ShallowCopy();
                clone.go = copy;
                if (clone is MonoBehaviour b) { b.awoken = false; b.started = false; b.live = false; }
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        internal static bool Send(GameObject go, string methodName, object value, bool requireReceiver)
        {
            bool found = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (FindMethod(b.GetType(), methodName, value == null ? 0 : 1) != null) { found = true; Call(b, methodName, value); }
            if (!found && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
            return found;
        }

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(AnyInstance).Where(m => m.Name == name)
                    .OrderBy(m => m.GetParameters().Length == argCount ? 0 : 1).FirstOrDefault();
                if (method != null && method.GetParameters().Length <= 1) return method;
            }
            return null;
        }

        /// <summary>Calls a method by name whatever its access; an exception is logged, as the engine does.</summary>
        internal static object Call(MonoBehaviour target, string methodName, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, value == null ? 0 : 1);
            if (method == null) return null;
            try { return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float time)
        {
            invokes.Add((owner, methodName, scaledTime + time));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && c.methodName == methodName)) c.done = true;
        }

        static bool Alive(Coroutine c)
        {
            if (!c.done && (!c.owner || !c.owner.gameObject.activeInHierarchy)) c.done = true;
            return !c.done;
        }

        static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForEndOfFrame) return false;
            if (c.wait is WaitForSeconds w) return scaledTime >= c.resumeAt;
            if (c.wait is Coroutine inner) return inner.done;
            // WaitForFixedUpdate resumes on the next frame whose time scale is above zero, at most
            // once a frame, since no fixed steps are simulated; in Unity it follows each physics
            // step.
            if (c.wait is WaitForFixedUpdate) return c.stepFrame < frameCount && Time.timeScale > 0;
            return c.stepFrame < frameCount;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { Debug.LogError(e); c.done = true; return; }
            c.wait = c.routine.Current;
            c.stepFrame = frameCount;
            c.steppedAtEnd = endOfFrame;
            if (c.wait is WaitForSeconds w) c.resumeAt = scaledTime + w.seconds;
        }
    }
}
