/*
 * A plain stand-in for the Unity engine, so that the game's scripts run on .NET without it:
 * objects and components in a loaded scene, messages, coroutines, frames and scene loads. It draws
 * nothing and plays no sound. Only the members that src/ and host/ call are here; registering the
 * scenes and running a frame are the stand-in's own, as Unity reads scene files and runs its loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject can be destroyed here: a component fails the cast, where Unity
            // removes just that component. DontDestroyOnLoad and Instantiate cast the same way.
            Engine.destroys.Add(((GameObject)obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Components().OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = ((GameObject)(Object)original).Copy();
            copy.name += "(Clone)";
            Engine.Wake(copy);
            return (T)(Object)copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag;
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// An object made before the first scene load is an asset, such as a prefab: it never
        /// joins a scene, and only its copies wake.
        /// </summary>
        internal readonly bool inScene = Engine.loaded;
        internal bool dontDestroy;

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            // Of the given types, only RectTransform is used here, to pick the transform; Unity's
            // constructor adds every listed component.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            if (inScene)
                Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (!Engine.building)
                Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            return transform.children.Select(c => c.gameObject.GetComponentInChildren<T>())
                .Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent here, as Unity would send on a change of active
            // state.
            activeSelf = value;
            if (!Engine.building)
                Engine.Wake(this);
        }

        /// <summary>
        /// A message that no component answers is dropped silently here; Unity's SendMessage logs
        /// an error by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName);
        }

        public static GameObject Find(string name)
        {
            // Only whole names match here; Unity's Find also takes a slash-separated path through
            // the hierarchy.
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }

        internal GameObject Copy()
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            copy.components.AddRange(components.Select(c => c.Clone(copy)));
            copy.transform = (Transform)copy.components[0];
            foreach (var child in transform.children)
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal virtual Component Clone(GameObject owner)
        {
            // A shallow copy: fields pointing at the original's objects keep pointing there, where
            // Unity's Instantiate redirects references within the copied hierarchy to the copies.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Parent rotation and scale are ignored here: the world position is the plain sum of
            // local positions, unlike in Unity.
            get { return parent is null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent is null ? value : value - parent.position; }
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            var world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        public void Translate(Vector3 translation)
        {
            localPosition += translation;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        internal override Component Clone(GameObject owner)
        {
            var copy = (Transform)base.Clone(owner);
            copy.children = new List<Transform>();
            copy.parent = null;
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return new Coroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        }

        internal override Component Clone(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Clone(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour _owner;
        readonly IEnumerator _routine;
        object _wait;
        long _frame;
        double _resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
            Engine.coroutines.Add(this);
            Step();
        }

        internal void Resume()
        {
            if (_owner == null || !_owner.gameObject.activeInHierarchy)
                done = true;
            else if (_wait is Coroutine other ? other.done : _wait is WaitForSeconds ? Engine.time >= _resumeAt - 1e-4 : Engine.frame > _frame)
                Step();
        }

        void Step()
        {
            if (!_routine.MoveNext())
            {
                done = true;
                return;
            }
            _wait = _routine.Current;
            _frame = Engine.frame;
            if (_wait is WaitForSeconds wait)
                _resumeAt = Engine.time + wait.seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SelectionBaseAttribute : Attribute
    {
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject target, double at)> destroys = new List<(GameObject, double)>();
        internal static (string name, Action build)[] scenes = { };
        internal static int? pending;
        internal static double time, levelLoadTime;
        internal static long frame;
        internal static bool loaded, building;

        internal static GameObject[] Active()
        {
            return objects.Where(o => o.activeInHierarchy).ToArray();
        }

        internal static Component[] Components()
        {
            return Active().SelectMany(o => o.components).ToArray();
        }

        internal static object Call(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (method != null)
                    return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return null;
        }

        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.inScene || !gameObject.activeInHierarchy)
                return;
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var child in gameObject.transform.children.ToArray())
                Wake(child.gameObject);
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to the killed components here, unlike in Unity.
        /// </summary>
        internal static void Kill(GameObject gameObject)
        {
            foreach (var child in gameObject.transform.children.ToArray())
                Kill(child.gameObject);
            gameObject.transform.SetParent(null);
            gameObject.destroyed = true;
            foreach (var component in gameObject.components)
                component.destroyed = true;
            objects.Remove(gameObject);
        }

        internal static void Reset((string name, Action build)[] buildScenes)
        {
            foreach (var gameObject in objects.ToArray())
                Kill(gameObject);
            coroutines.Clear();
            destroys.Clear();
            scenes = buildScenes;
            pending = null;
            time = levelLoadTime = frame = 0;
            loaded = false;
            Input.anyKey = false;
        }

        internal static void RunFrame(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;

            Start();
            foreach (var behaviour in Behaviours().Where(b => b.started))
                if (behaviour.gameObject.activeInHierarchy)
                    Call(behaviour, "Update");

            foreach (var coroutine in coroutines.ToArray())
                if (!coroutine.done)
                    coroutine.Resume();
            coroutines.RemoveAll(c => c.done);

            foreach (var destroy in destroys.Where(d => d.at <= time + 1e-4).ToArray())
            {
                destroys.Remove(destroy);
                Kill(destroy.target);
            }

            if (pending != null)
                Load(pending.Value);
        }

        static void Start()
        {
            foreach (var behaviour in Behaviours().Where(b => b.awoken && !b.started))
            {
                if (!behaviour.gameObject.activeInHierarchy)
                    continue;
                behaviour.started = true;
                if (Call(behaviour, "Start") is IEnumerator routine)
                    behaviour.StartCoroutine(routine);
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return Components().OfType<MonoBehaviour>().ToArray();
        }

        static void Load(int index)
        {
            pending = null;
            foreach (var gameObject in objects.Where(o => !o.dontDestroy).ToArray())
                Kill(gameObject);
            levelLoadTime = time;
            loaded = building = true;
            scenes[index].build();
            building = false;
            foreach (var gameObject in objects.Where(o => o.transform.parent is null).ToArray())
                Wake(gameObject);
            Start();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // An unknown name gives index -1, which fails with an index error when the load runs
            // at the end of the frame; Unity logs an error and loads nothing.
            LoadScene(Array.FindIndex(Engine.scenes, s => s.name == sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pending = sceneBuildIndex;
        }

        /// <summary>
        /// Stand-in only: starts the game afresh with these scenes in build order, each built by
        /// its action when it loads.
        /// </summary>
        public static void Register(params (string name, Action build)[] scenes)
        {
            Engine.Reset(scenes);
        }

        /// <summary>
        /// Stand-in only: runs one frame of the given length. A scene load asked for by then
        /// happens at its end, up to the new scene's Start calls.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Engine.RunFrame(deltaTime);
        }
    }
}
