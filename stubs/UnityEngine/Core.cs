// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, activation in
// hierarchy, the MonoBehaviour messages and coroutines. EngineHost runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Unity delays destruction to the end of the frame and also destroys a component passed on
        /// its own. Here a GameObject is destroyed at once and any other object is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.DestroyNow();
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.keep = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || ((a is null || a.destroyed) && (b is null || b.destroyed));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Unity's Equals also treats a destroyed object as equal to null, as == does. Here Equals
        /// is reference identity only.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Unity returns the name followed by the type in parentheses; this returns the name
            // alone.
            return name;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keep;

        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            EngineHost.Sync(this, true);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            EngineHost.Sync(this, false);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // The object itself is always searched, its children only while active (or includeInactive).
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive, true);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive, bool self)
        {
            if (!self && !includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive, false);
            }
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                if ((t == transform || t.gameObject.activeInHierarchy) && t.gameObject.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            // Unity sends no message to an inactive object. Here every MonoBehaviour on the object
            // gets it, whether active or not.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= EngineHost.Send(behaviour, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            // Unity also accepts a path with slashes; here only the whole name is compared.
            return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            // OnDisable reaches the scripts through SetActive, but OnDestroy is never sent, unlike
            // Unity.
            SetActive(false);
            foreach (Transform t in GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(c => c.destroyed = true);
                EngineHost.objects.Remove(t.gameObject);
            }
            transform.parent?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public bool CompareTag(string value) => gameObject.CompareTag(value);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            // Unity's parent setter keeps the world position. Here localPosition is kept, so the
            // world position moves with the new parent.
            parentTransform = value;
            value?.children.Add(this);
            EngineHost.Sync(gameObject, true);
        }

        // Positions add up along the parents; rotations are kept as set.
        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        /// <summary>
        /// Unlike Unity, parent rotation and scale never affect world position or rotation.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

        public int childCount => children.Count;

        public int GetChildCount() => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool live;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                EngineHost.Sync(gameObject, false);
            }
        }

        internal virtual void Refresh()
        {
            bool want = isEnabled && gameObject.activeInHierarchy;
            if (want != live)
            {
                live = want;
                LiveChanged();
            }
        }

        internal virtual void LiveChanged()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        internal override void Refresh()
        {
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                EngineHost.Send(this, "Awake");
            }
            bool want = enabled && gameObject.activeInHierarchy;
            if (want == live)
            {
                return;
            }
            live = want;
            if (!gameObject.activeInHierarchy)
            {
                StopAllCoroutines();
            }
            EngineHost.Send(this, want ? "OnEnable" : "OnDisable");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine, owner = this };
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return coroutine;
            }
            routines.Add(coroutine);
            EngineHost.Step(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null)
            {
                coroutine.done = true;
                routines.Remove(coroutine);
            }
        }

        public void StopAllCoroutines()
        {
            routines.ForEach(c => c.done = true);
            routines.Clear();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done, realtime;
        internal int frame;
        internal double until;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
