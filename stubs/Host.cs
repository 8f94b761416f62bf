// The host's part of the engine stand-in, the only API here that Unity does not have: it resets
// everything, runs frames in Unity's order (Start, Update, Invoke calls and coroutines,
// LateUpdate, OnGUI, then end-of-frame destroys and level loads) and sets the next frame's input.
// Scenes are built by the caller with new GameObject, AddComponent and field assignments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Host
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static List<Touch> touches = new List<Touch>();
        internal static Vector3 acceleration;
        internal static Vector2? click;
        internal static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
        internal static string levelToLoad;
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        /// <summary>What OnGUI drew in the last frame: each rect with its texture.</summary>
        public static IList<KeyValuePair<Rect, Texture>> Drawn { get { return drawn; } }

        /// <summary>Empties the scene and puts time, input, PlayerPrefs, the level and the ads back to their start.</summary>
        public static void Reset()
        {
            objects.Clear(); doomed.Clear(); invocations.Clear(); coroutines.Clear();
            keysDown.Clear(); axes.Clear(); touches.Clear(); drawn.Clear(); loading.Clear();
            acceleration = Vector3.zero; click = null; levelToLoad = null;
            PlayerPrefs.values.Clear();
            Time.time = Time.deltaTime = 0; Time.timeScale = 1;
            Application.loadedLevel = 0; Application.loadedLevelName = ""; Application.platform = RuntimePlatform.LinuxPlayer;
            AudioListener.volume = 1; Cursor.visible = true; Screen.lockCursor = false;
            UnityEngine.Random.source = new System.Random(1);
            foreach (AdStock stock in AdStock.all) stock.Clear();
        }

        /// <summary>Presses keys for the next frame only.</summary>
        public static void Press(params KeyCode[] keys) { keysDown.UnionWith(keys); }

        /// <summary>Holds an axis (Horizontal, Vertical) at a value until it is set again.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        /// <summary>The fingers on the screen from the next frame on (screen coordinates, y up).</summary>
        public static void SetTouches(params Touch[] fingers) { touches = fingers.ToList(); }

        public static void SetAcceleration(Vector3 value) { acceleration = value; }

        /// <summary>Clicks at a point in GUI coordinates (y down) during the next frame.</summary>
        public static void Click(float x, float y) { click = new Vector2(x, y); }

        public static void Frames(int count, float seconds = 0.02f)
        {
            for (int i = 0; i < count; i++) Frame(seconds);
        }

        public static void Frame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Coroutine> waiting = coroutines.ToList();
            foreach (Behaviour b in Running(false)) { b.started = true; Call(b, "Start", null); }
            foreach (Behaviour b in Running(true)) Call(b, "Update", null);
            foreach (Invocation due in invocations.Where(i => i.due <= Time.time).ToList())
            {
                if (due.rate > 0) due.due += due.rate; else invocations.Remove(due);
                if (!due.target.destroyed) Call(due.target, due.method, null);
            }
            invocations.RemoveAll(i => i.target.destroyed);
            foreach (Coroutine c in waiting)
            {
                // Any yielded value other than a WWW still loading resumes on the next frame, so a
                // WaitForSeconds or a nested coroutine does not hold it back as it would in Unity;
                // a coroutine whose owner is destroyed is resumed only to be dropped.
                if (c.owner.destroyed || !(c.routine.Current is WWW www) || www.isDone) Resume(c);
            }
            foreach (Behaviour b in Running(true)) Call(b, "LateUpdate", null);
            drawn.Clear();
            // OnGUI runs once per frame here, while Unity calls it once for each GUI event
            // (layout, repaint, input).
            foreach (Behaviour b in Running(true)) Call(b, "OnGUI", null);
            EndFrame();
        }

        static void EndFrame()
        {
            foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d);
                Remove(d.Key);
            }
            foreach (AsyncOperation op in loading.ToList())
            {
                // Progress grows by 0.25 per frame, capped at 1, whatever the scene, while in
                // Unity it follows the real load.
                op.progress = Math.Min(1, op.progress + 0.25f);
                if (op.isDone) { loading.Remove(op); Application.LoadLevel(op.level); }
            }
            if (levelToLoad != null)
            {
                int index;
                // A name made only of digits also sets loadedLevel, and loadedLevelName keeps the
                // string as given; in Unity both come from the loaded scene.
                if (int.TryParse(levelToLoad, out index)) Application.loadedLevel = index;
                Application.loadedLevelName = levelToLoad;
                levelToLoad = null;
            }
            keysDown.Clear();
            click = null;
        }

        static void Remove(Object target)
        {
            target.destroyed = true;
            if (target is Component component) component.gameObject.components.Remove(component);
            if (!(target is GameObject gameObject)) return;
            objects.Remove(gameObject);
            foreach (Component c in gameObject.components) c.destroyed = true;
            foreach (Transform child in gameObject.transform.children.ToList()) Remove(child.gameObject);
        }

        static IEnumerable<Behaviour> Running(bool started)
        {
            foreach (Behaviour b in Live().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.started == started).ToList())
                if (b.isActiveAndEnabled) yield return b;
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy); }

        internal static void ScheduleDestroy(Object target, float due) { doomed.Add(new KeyValuePair<Object, float>(target, due)); }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            invocations.Add(new Invocation { target = target, method = method, due = Time.time + delay, rate = rate });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            try
            {
                if (c.owner.destroyed || !c.routine.MoveNext()) coroutines.Remove(c);
            }
            catch (Exception e)
            {
                coroutines.Remove(c);
                Debug.Log(e);
            }
        }

        /// <summary>Calls Awake on the components of an active object and its children that have not woken yet.</summary>
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy) return;
            foreach (Component c in gameObject.components.ToList()) Wake(c);
            foreach (Transform child in gameObject.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (c.awake) return;
            c.awake = true;
            Call(c, "Awake", null);
        }

        /// <summary>Calls a script message by name, private or inherited, with or without its one parameter;
        /// an exception it throws is logged, as Unity's console shows it, and the caller goes on.</summary>
        internal static void Call(Component target, string name, object value)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(target.GetType(), name);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        /// <summary>Copies an object with its children and components; references inside the copy point into the copy.</summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject clone = Copy(original, copies);
            foreach (Component c in copies.Values.OfType<Component>())
            {
                foreach (FieldInfo field in Fields(c.GetType()))
                {
                    Object value = field.GetValue(c) as Object;
                    Object copy;
                    if (!ReferenceEquals(value, null) && copies.TryGetValue(value, out copy)) field.SetValue(c, copy);
                }
            }
            return clone;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            clone.SetActive(original.activeSelf);
            copies[original] = clone;
            copies[original.transform] = clone.transform;
            clone.transform.position = original.transform.position;
            clone.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones too, where
                // Unity's Instantiate copies only serialized state.
                Component copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                copy.gameObject = clone;
                copy.awake = copy.started = false;
                clone.components.Add(copy);
                copies[c] = copy;
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copies).transform.parent = clone.transform;
            return clone;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }
    }
}
