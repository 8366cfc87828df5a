// Stand-in for the Unity engine (UnityEngine): not the engine, only the objects, components and
// lifecycle that the game's scripts in src/ call, doing their work plainly so that they run here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        public string name;

        public int GetInstanceID() => id;

        // A destroyed object compares equal to null, as the scripts' singletons expect.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !Alive(this);
        public override int GetHashCode() => id;
        static bool Alive(Object o) => o is not null && !o.destroyed;

        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

        /// <summary>
        /// Unity also takes a component and keeps its GameObject; here anything but a GameObject
        /// fails the cast and throws.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Clone(original);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Activate(clone);
            return clone;
        }

        static GameObject Clone(GameObject original)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.activeSelf = original.activeSelf;
            var from = original.transform;
            clone.transform.localPosition = from.localPosition;
            clone.transform.localRotation = from.localRotation;
            clone.transform.localScale = from.localScale;
            foreach (var c in original.components.Where(c => c is not Transform))
            {
                // This is a shallow copy, so fields that point at the original's objects or
                // components still point there. Unity's Instantiate repoints references inside the
                // copied hierarchy to the copies.
                var copy = (Component)c.MemberwiseClone();
                copy.id = ++nextId;
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                copy.Cloned();
                clone.components.Add(copy);
            }
            foreach (var child in from.children)
            {
                var c = Clone(child.gameObject).transform;
                c.parentT = clone.transform;
                clone.transform.children.Add(c);
            }
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool kept, prefab;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        // A prefab kept out of the scene is never active; its clones are.
        public bool activeInHierarchy => activeSelf && !destroyed &&
            (transform.parent is null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            // Unity calls OnDisable on deactivation; this stub calls nothing and only drops
            // coroutines whose owners are now inactive.
            if (value) Engine.Activate(this);
            else Engine.coroutines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) is null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var g = new GameObject(type.ToString());
            g.AddComponent<Renderer>();
            g.AddComponent<Collider>();
            return g;
        }
    }

    public enum PrimitiveType { Cube }

    public class Component : Object
    {
        internal bool awoken, started;
        GameObject owner;

        // As in the engine, a destroyed component's object can't be reached any more.
        public GameObject gameObject
        {
            // Unity throws MissingReferenceException here; this stub throws
            // NullReferenceException.
            get => destroyed ? throw new NullReferenceException(GetType().Name + " has been destroyed.") : owner;
            internal set => owner = value;
        }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { Self }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => parentT;
        internal Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        // Children move with their parent.
        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent is null ? value
                : Vector3.Scale(Quaternion.Inverse(parent.rotation) * (value - parent.position), Vector3.Inverse(parent.lossyScale));
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 right => rotation * Vector3.right;

        public void SetParent(Transform p)
        {
            var (pos, rot) = (position, rotation);
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => localRotation *= Quaternion.Euler(eulers);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
