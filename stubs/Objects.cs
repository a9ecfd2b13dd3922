// Stand-in for UnityEngine's object model: Object (destroyed objects equal null), GameObject,
// Component, Behaviour, MonoBehaviour, Transform, RectTransform and HideInInspector. Instantiate
// copies an object with its children and components; EngineHost runs their Start and Update.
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
        public string name;

        internal virtual bool Dead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.Dead, bn = b is null || b.Dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies a GameObject (or a component's GameObject) with its children and
        /// components; references that point inside the original point at the copy's parts.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            copy.transform.localPosition = source.transform.position;
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            map[source] = copy;
            map[source.transform] = copy.transform;
            Transform from = source.transform, to = copy.transform;
            to.parent = parent;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            if (from is RectTransform rf && to is RectTransform rt)
            {
                rt.anchoredPosition = rf.anchoredPosition;
                rt.anchorMin = rf.anchorMin;
                rt.anchorMax = rf.anchorMax;
            }
            copy.activeSelf = source.activeSelf;
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in from.children)
                CloneTree(child.gameObject, to, map);
            return copy;
        }

        /// <summary>Copies the serialised fields (public, not 2-D arrays) as Unity's Instantiate does.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    // This stub copies a public field even when it is marked NonSerialized, and
                    // skips a private field marked SerializeField, while Unity's Instantiate does
                    // the reverse in both cases.
                    if (f.IsInitOnly || (f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1))
                        continue;
                    // A List or other reference value that is not a UnityEngine.Object passes
                    // through unchanged here, so the copy shares it with the original, while
                    // Unity's Instantiate gives the copy its own serialised copy.
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object inner))
                        value = inner;
                    else if (value is Array a)
                    {
                        var clone = (Array)a.Clone();
                        for (int i = 0; i < clone.Length; i++)
                            if (clone.GetValue(i) is Object e && map.TryGetValue(e, out Object ei))
                                clone.SetValue(ei, i);
                        value = clone;
                    }
                    f.SetValue(to, value);
                }
        }

        /// <summary>Takes effect at the end of the frame, or t seconds from now.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (!(obj is null))
                EngineHost.Destroy(obj, t);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            EngineHost.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => c != null).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type t in components.Where(t => t != typeof(RectTransform)))
                Attach((Component)Activator.CreateInstance(t));
            EngineHost.Live.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            c.born = EngineHost.Frame;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// SetActive here only stores the flag, while Unity's also calls OnEnable or OnDisable on
        /// the object's scripts at once.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal int born;
        internal bool started;
        public Transform transform => gameObject.transform;
        internal override bool Dead => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine to its first yield now; EngineHost resumes it each frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { Owner = this, Routine = routine };
            if (c.MoveNext())
                EngineHost.Coroutines.Add(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal float ResumeTime;
        internal int ResumeFrame;

        internal bool MoveNext()
        {
            if (!Routine.MoveNext())
                return false;
            // Any yielded value other than WaitForSeconds, including a nested coroutine, only
            // waits one frame here, while Unity waits for a nested coroutine to finish.
            ResumeTime = Routine.Current is WaitForSeconds w ? Time.time + w.Seconds : Time.time;
            ResumeFrame = EngineHost.Frame + 1;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    /// <summary>Positions add down the hierarchy; the stand-in ignores the parents' rotation and scale.</summary>
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent is null ? value : value - _parent.position;
        }
        public Vector3 eulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 local = localPosition;
            parent = p;
            if (!worldPositionStays)
                localPosition = local;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
