// Plain stand-in for the Unity engine, not the engine itself: the scene's objects, their
// components and scripts, and the frame loop that the host program (example/) drives. It does the
// engine's plain part only: no drawing, no sound, no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in the engine, a destroyed object counts as false.
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Casts to GameObject, so a component passed in throws InvalidCastException here;
            // Unity instead clones the component's object and returns the clone's matching
            // component.
            GameObject copy = Engine.Copy((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        /// <summary>
        /// With t of 0 or less the object goes at once, while Unity always waits until the end of
        /// the current frame.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.DestroyLater(obj, t); }

        /// <summary>
        /// Takes only a GameObject, so a component throws here, where Unity keeps the component's
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, prefab;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag: no OnEnable or OnDisable, and a script added while inactive never
        /// gets Awake when the object turns on, as it would in Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy && !prefab) Engine.Call((MonoBehaviour)(Component)c, "Awake");
            return c;
        }

        // Calls the method on every script of this object; one that returns IEnumerator runs as a coroutine.
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                IEnumerator routine = Engine.Call(script, methodName) as IEnumerator;
                if (routine != null) script.StartCoroutine(routine);
            }
        }

        // Active scene objects only; a name with '/' is a path from a root object.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            if (path.Length == 1) return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
            GameObject found = Engine.objects.FirstOrDefault(o => o.transform.parent == null && o.name == path[0] && o.active);
            for (int i = 1; i < path.Length && found != null; i++)
            {
                found = found.transform.children.Select(t => t.gameObject).FirstOrDefault(o => o.name == path[i] && o.active);
            }
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool hasStarted;

        // Runs the coroutine at once up to its first yield.
        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            // The local position stays, so the world position moves; Unity's parent setter keeps
            // the world position.
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Adds the parent's position only, where Unity also applies the parent's rotation and
            // scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's side of the engine: scenes by name, and one frame at a time in game time.</summary>
    public static class Engine
    {
        public static float frameTime = 0.02f;
        public static string scene;
        public static bool quit;
        public static readonly List<string> log = new List<string>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;
        internal static double now;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double since, until;
        }

        public static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Empties the world, as a new start of the program would.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            log.Clear();
            now = 0;
            quit = false;
            scene = pendingScene = null;
            Time.timeScale = 1f;
        }

        /// <summary>Keeps an object (and its children) outside the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            go.transform.parent = null;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) objects.Remove(child.gameObject);
            return go;
        }

        /// <summary>Sends the method to the first active object whose script has it, as a button's message does.</summary>
        public static bool SendToActive(string methodName)
        {
            GameObject target = objects.FirstOrDefault(o => o.activeInHierarchy &&
                o.components.OfType<MonoBehaviour>().Any(s => Method(s.GetType(), methodName) != null));
            if (target == null) return false;
            target.SendMessage(methodName);
            return true;
        }

        /// <summary>One frame with this frame's input: Start, Update, coroutines, timed destroys, then a pending scene load.</summary>
        public static void Step(Vector3? mouse = null, bool button = false, KeyCode? down = null, KeyCode? up = null)
        {
            // Time moves by frameTime whatever Time.timeScale is, so a WaitForSeconds here counts
            // unscaled time, unlike Unity.
            now += frameTime;
            if (mouse.HasValue) Input.mousePosition = mouse.Value;
            Input.button = button;
            Input.down = down;
            Input.up = up;
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.hasStarted && Live(script))
                {
                    script.hasStarted = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.hasStarted && Live(script)) Call(script, "Update");
            }
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (now > r.since + 1e-9 && now >= r.until - 1e-6) Resume(r);
            }
            foreach (KeyValuePair<Object, double> d in destroys.ToList())
            {
                if (now < d.Value - 1e-6) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            Input.down = Input.up = null;
            if (pendingScene != null) LoadScene();
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        }

        static bool Live(MonoBehaviour script)
        {
            return !script.destroyed && script.gameObject.activeInHierarchy;
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Print("error: no scene named '" + name + "'");
                return;
            }
            foreach (GameObject o in objects.ToList())
            {
                GameObject root = o;
                while (root.transform.parent != null) root = root.transform.parent.gameObject;
                if (!root.kept) DestroyNow(o);
            }
            scene = name;
            Print("scene " + name);
            build();
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext())
                {
                    routines.Remove(r);
                    return;
                }
            }
            catch (Exception e)
            {
                routines.Remove(r);
                LogException(e, r.owner.GetType().Name);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.since = now;
            r.until = now + (wait == null ? 0 : wait.seconds);
        }

        static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            return m;
        }

        // Calls a script's method by name; an exception is logged and the frame goes on, as in the engine.
        internal static object Call(MonoBehaviour script, string name)
        {
            MethodInfo m = Method(script.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, script.GetType().Name + "." + name);
                return null;
            }
        }

        static void LogException(Exception e, string where)
        {
            Print("exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (t <= 0) DestroyNow(obj);
            else destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        static void DestroyNow(Object obj)
        {
            obj.destroyed = true;
            Component c = obj as Component;
            if (c != null)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            objects.Remove(go);
            foreach (Component part in go.components) part.destroyed = true;
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
        }

        // An active copy of the object, its children and its components (field values copied), in the scene.
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            // The copy keeps the original's name with no (Clone) suffix and is active even if the
            // original is not; Unity appends the suffix and keeps the inactive state.
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // A shallow field copy: references to objects inside the original hierarchy still
                // point there, where Unity points them at the copy's own objects.
                Component clone = c.CloneFor(copy);
                if (clone is MonoBehaviour) ((MonoBehaviour)clone).hasStarted = false;
                copy.components.Add(clone);
            }
            // Each child's Awake runs inside its Copy, before the child is switched off, so
            // inactive children get Awake too, unlike Unity.
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform).active = child.gameObject.active;
            foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour>()) Call(script, "Awake");
            return copy;
        }
    }
}
