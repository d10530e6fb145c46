// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement so that the game's
// scripts run outside Unity. Only the members that the project's files call are here; objects,
// messages (Awake, OnEnable, Start, Update), Invoke, coroutines, time and PlayerPrefs behave as the
// game relies on, while rendering, physics and sound are plain holders of their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        private string m_Name;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// Clones the object's whole GameObject (children and components, references inside the
        /// copy pointing at the copy) and places the clone under parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)(object)original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            // Every object in the copy keeps its original name, whereas Unity's Instantiate adds
            // "(Clone)" to the name of the copied root.
            GameObject copy = source.Copy(map);
            foreach (object clone in map.Values)
            {
                if (clone is Component)
                {
                    Remap(clone, map);
                }
            }
            copy.transform.SetParent(parent, false);
            return (T)map[original];
        }

        private static void Remap(object clone, Dictionary<object, object> map)
        {
            for (Type type = clone.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(clone);
                    object mapped;
                    if (value is Object && map.TryGetValue(value, out mapped))
                    {
                        field.SetValue(clone, mapped);
                    }
                    else if (value is Array && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType()))
                    {
                        Array array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            object item = array.GetValue(i);
                            if (item != null && map.TryGetValue(item, out mapped))
                            {
                                array.SetValue(mapped, i);
                            }
                        }
                        field.SetValue(clone, array);
                    }
                }
            }
        }

        /// <summary>
        /// The first active component of the type in the scene, or null.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject root in EngineLoop.s_Roots.ToArray())
            {
                foreach (GameObject go in root.Tree(true))
                {
                    Component found = go.GetComponent(type);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        private bool m_ActiveSelf = true;

        public GameObject(string name) : this(name, true)
        {
        }

        private GameObject(string name, bool isRoot)
        {
            this.name = name;
            Transform transform = new Transform();
            transform.gameObject = this;
            m_Components.Add(transform);
            if (isRoot)
            {
                EngineLoop.s_Roots.Add(this);
            }
        }

        public Transform transform { get { return (Transform)m_Components[0]; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                // An object that is neither a root of the scene nor below one (a copy being made)
                // is not in the scene.
                Transform parent = transform.parent;
                return m_ActiveSelf && (parent == null ? EngineLoop.s_Roots.Contains(this) : parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            EngineLoop.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_Components.Add(component);
            if (activeInHierarchy)
            {
                EngineLoop.Wake(component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return m_Components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in m_Components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// This object and all below it, in sibling order; with activeOnly, an inactive object and
        /// all below it are left out.
        /// </summary>
        internal IEnumerable<GameObject> Tree(bool activeOnly = false)
        {
            if (activeOnly && !m_ActiveSelf)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in transform.m_Children.ToArray())
            {
                foreach (GameObject go in child.gameObject.Tree(activeOnly))
                {
                    yield return go;
                }
            }
        }

        internal GameObject Copy(Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(name, false);
            copy.m_ActiveSelf = m_ActiveSelf;
            copy.transform.localPosition = transform.localPosition;
            map[this] = copy;
            map[transform] = copy.transform;
            for (int i = 1; i < m_Components.Count; i++)
            {
                // MemberwiseClone copies every field shallowly: private and delegate fields come
                // along, and lists, along with arrays whose elements are not objects, are shared
                // with the original. Unity's Instantiate copies only serialized fields, into new
                // collections, and leaves the rest as a new instance has them.
                Component clone = m_Components[i].Clone();
                clone.gameObject = copy;
                copy.m_Components.Add(clone);
                map[m_Components[i]] = clone;
            }
            foreach (Transform child in transform.m_Children)
            {
                child.gameObject.Copy(map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition { get; set; }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        /// <summary>
        /// The descendant at a path of names such as "a/b", active or not, or null.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.m_Children.Find(child => child.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        /// <summary>
        /// Moves the object under newParent as its last child; there are no world positions here,
        /// so worldPositionStays changes nothing.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent != null)
            {
                parent.m_Children.Remove(this);
            }
            EngineLoop.s_Roots.Remove(gameObject);
            parent = newParent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
            else
            {
                EngineLoop.s_Roots.Add(gameObject);
            }
            EngineLoop.ActiveChanged(gameObject, was);
        }

        public void SetAsLastSibling()
        {
            // A root object keeps its place among the roots, whereas Unity moves a root transform
            // to the end of the scene's root order.
            if (parent != null)
            {
                parent.m_Children.Remove(this);
                parent.m_Children.Add(this);
            }
        }

        internal override Component Clone()
        {
            throw new InvalidOperationException("A transform is copied with its GameObject.");
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it sends no OnEnable or OnDisable as Unity's property does. A
        /// behaviour that was disabled when its object became active gets no Start or Update even
        /// after being enabled, until its object is activated again.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal string m_Name;
        internal IEnumerator m_Routine;
        internal double m_WaitUntil;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Live;
        internal bool m_Started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        /// <summary>
        /// Calls the method by name after time seconds of game time, then every repeatRate
        /// seconds (once only when repeatRate is negative).
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.s_Invokes.Add(new EngineLoop.Invocation { owner = this, method = methodName, due = Time.s_Time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            EngineLoop.s_Invokes.RemoveAll(invoke => invoke.owner == this);
        }

        /// <summary>
        /// Runs the coroutine method of that name up to its first yield, then on later frames.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            // Starts even on an inactive object, where Unity refuses and logs an error, and such a
            // coroutine keeps stepping each frame.
            IEnumerator routine = (IEnumerator)EngineLoop.Find(GetType(), methodName).Invoke(this, null);
            Coroutine coroutine = new Coroutine { m_Owner = this, m_Name = methodName, m_Routine = routine, m_WaitUntil = Time.s_Time };
            EngineLoop.s_Coroutines.Add(coroutine);
            EngineLoop.Step(coroutine);
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.s_Coroutines.RemoveAll(coroutine => coroutine.m_Owner == this && coroutine.m_Name == methodName);
        }

        internal override Component Clone()
        {
            MonoBehaviour clone = (MonoBehaviour)base.Clone();
            clone.m_Awoken = clone.m_Live = clone.m_Started = false;
            return clone;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the engine: it runs the frames and clears the world between tests.
    /// </summary>
    public static class EngineLoop
    {
        public const float FrameTime = 0.05f;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        internal static readonly List<GameObject> s_Roots = new List<GameObject>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<Action> s_NextFrame = new List<Action>();
        private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Runs frames for the given seconds of real time, at least one frame.
        /// </summary>
        public static void RunFor(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Empties the scene, the clock, the log and the pending calls, and reads PlayerPrefs anew
        /// from its file, as a new start of the program.
        /// </summary>
        public static void Reset()
        {
            s_Roots.Clear();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_NextFrame.Clear();
            Time.s_Real = Time.s_Time = 0;
            Time.timeScale = 1f;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Debug.s_Lines.Clear();
            PlayerPrefs.Load();
        }

        /// <summary>
        /// Runs the action at the start of the next frame, as an outside service answers.
        /// </summary>
        public static void NextFrame(Action action)
        {
            s_NextFrame.Add(action);
        }

        private static void Frame()
        {
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.s_Real += FrameTime;
            Time.s_Time += Time.deltaTime;
            Action[] answers = s_NextFrame.ToArray();
            s_NextFrame.Clear();
            foreach (Action answer in answers)
            {
                answer();
            }
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in s_Roots.ToArray())
            {
                foreach (GameObject go in root.Tree(true))
                {
                    behaviours.AddRange(go.GetComponents<MonoBehaviour>());
                }
            }
            // Frames send only Start and Update; Unity's FixedUpdate and LateUpdate are never
            // sent.
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Running(behaviour) && !behaviour.m_Started)
                {
                    behaviour.m_Started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Running(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Invocation invoke in s_Invokes.ToArray())
            {
                if (invoke.due > Time.s_Time || !s_Invokes.Contains(invoke))
                {
                    continue;
                }
                if (invoke.rate < 0f)
                {
                    s_Invokes.Remove(invoke);
                }
                invoke.due += invoke.rate;
                Find(invoke.owner.GetType(), invoke.method).Invoke(invoke.owner, null);
            }
            foreach (Coroutine coroutine in s_Coroutines.ToArray())
            {
                if (s_Coroutines.Contains(coroutine) && coroutine.m_WaitUntil <= Time.s_Time)
                {
                    Step(coroutine);
                }
            }
        }

        private static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.m_Live && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.m_Routine.MoveNext())
            {
                s_Coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.m_Routine.Current as WaitForSeconds;
            // A yield of null or any other value waits 0.0001 of game time, so with timeScale 0
            // such a coroutine never advances, whereas Unity resumes it on the next frame whatever
            // the time scale.
            coroutine.m_WaitUntil = Time.s_Time + (wait != null ? wait.m_Seconds : 0.0001);
        }

        /// <summary>
        /// Sends Awake (once) and OnEnable to every behaviour below go that has just become active,
        /// and stops the coroutines of those that have become inactive.
        /// </summary>
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now)
            {
                return;
            }
            foreach (GameObject child in go.Tree())
            {
                if (!child.activeInHierarchy)
                {
                    foreach (MonoBehaviour behaviour in child.GetComponents<MonoBehaviour>())
                    {
                        // Going inactive sends no OnDisable here, unlike Unity; it only marks the
                        // behaviour not live and drops its coroutines.
                        behaviour.m_Live = false;
                        s_Coroutines.RemoveAll(coroutine => coroutine.m_Owner == behaviour);
                    }
                    continue;
                }
                foreach (Component component in child.m_Components.ToArray())
                {
                    Wake(component);
                }
            }
        }

        internal static void Wake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null || behaviour.m_Live)
            {
                return;
            }
            if (!behaviour.m_Awoken)
            {
                behaviour.m_Awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.m_Live = true;
                Send(behaviour, "OnEnable");
            }
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = Find(behaviour.GetType(), message);
            if (method != null)
            {
                method.Invoke(behaviour, null);
            }
        }

        /// <summary>
        /// The method without parameters of that name, public or private, on the type or a base.
        /// </summary>
        internal static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!s_Methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_Methods[key] = method;
            }
            return method;
        }
    }

    public static class Time
    {
        internal static double s_Real;
        internal static double s_Time;

        public static float timeScale = 1f;

        /// <summary>
        /// Real time advances by FrameTime for each frame run, not by the wall clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_Real; } }

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Debug
    {
        internal static readonly List<string> s_Lines = new List<string>();

        public static void Log(object message)
        {
            // Messages are only stored for TakeLines and printed nowhere, unlike Unity, which
            // writes them to its console.
            s_Lines.Add(message == null ? "Null" : message.ToString());
        }

        /// <summary>
        /// The lines logged since the last call, for the host to print.
        /// </summary>
        public static string[] TakeLines()
        {
            string[] lines = s_Lines.ToArray();
            s_Lines.Clear();
            return lines;
        }
    }

    /// <summary>
    /// Keeps ints and strings by key; Save writes them to a file in the working folder, which the
    /// next start reads.
    /// </summary>
    public static class PlayerPrefs
    {
        public const string FilePath = "PlayerPrefs.txt";
        private static Dictionary<string, object> s_Values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    Load();
                }
                return s_Values;
            }
        }

        internal static void Load()
        {
            s_Values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                s_Values[parts[1]] = parts[0] == "i" ? (object)int.Parse(parts[2]) : parts[2];
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // A value set without Save is lost when EngineLoop.Reset reloads the file, whereas
            // Unity also writes preferences to disk when the application quits.
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                lines.Add((pair.Value is int ? "i" : "s") + "\t" + pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 right { get { return new Vector2(1f, 0f); } }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }

    public enum ForceMode2D
    {
        Force
    }

    /// <summary>
    /// Holds the body's settings; no physics is simulated, a force only adds to the velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float gravityScale = 1f;
        public float angularDrag = 0.05f;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Mode and mass are ignored, while in Unity ForceMode2D.Force changes velocity by
            // force divided by mass over each physics step.
            velocity = velocity + force;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
    }

    /// <summary>
    /// Holds whether it plays; no sound is made.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true after the first Play, whereas in Unity it turns false once a
            // clip that does not loop has ended.
            isPlaying = true;
        }
    }
}
