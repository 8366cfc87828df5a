// Stand-in for the Unity engine's player loop: not the engine. The host side (Step, Press, Release,
// Prefab, Fill, Set, Reset) is only for the start and the tests, which play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(Object obj, float time)> destroys = new();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new();
        internal static readonly List<Routine> coroutines = new();
        internal static readonly HashSet<KeyCode> down = new(), up = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static int frame;

        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal int frame;
            internal float until;
        }

        /// <summary>One frame: due Starts, physics, Updates, coroutines, Invokes, then the frame's destroys.</summary>
        public static void Step(float deltaTime = 0.02f)
        {
            // Unity also calls FixedUpdate and LateUpdate and may run physics zero or several
            // times a frame; this stub calls neither and runs physics exactly once per Step.
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            for (bool any = true; any;)
            {
                any = false;
                foreach (var c in Components().Where(c => !c.started).ToList())
                    if (Running(c)) { c.started = any = true; Call(c, "Start"); }
            }
            Physics.Step(deltaTime);
            foreach (var c in Components().Where(c => c.started).ToList())
                if (Running(c)) Call(c, "Update");
            foreach (var r in coroutines.ToList())
                if (coroutines.Contains(r) && frame > r.frame && Time.time >= r.until) Resume(r);
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                Call(i.owner, i.method);
            }
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            down.Clear();
            up.Clear();
        }

        public static void Press(KeyCode key) => down.Add(key);
        public static void Release(KeyCode key) => up.Add(key);

        /// <summary>Keeps an object out of the scene, as a prefab asset; Instantiate puts its clones in.</summary>
        public static GameObject Prefab(GameObject asset)
        {
            asset.prefab = true;
            return asset;
        }

        /// <summary>Gives each unassigned public GameObject or engine component field a blank object, as a scene with every reference set would.</summary>
        public static T Fill<T>(T script) where T : Component
        {
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(script) is not null || f.FieldType.Assembly != typeof(Engine).Assembly) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(script, new GameObject(f.Name));
                else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
            }
            return script;
        }

        /// <summary>Sets a serialized field, public or not, as the scene's saved values would.</summary>
        public static void Set(Component script, string field, object value) => script.GetType().GetField(field, Any).SetValue(script, value);

        /// <summary>Clears the scene, kept objects included, and the engine's clocks and records.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) DestroyNow(g);
            destroys.Clear();
            invokes.Clear();
            down.Clear();
            up.Clear();
            Physics.touching.Clear();
            Time.time = 0f;
            Time.deltaTime = 0.02f;
            Application.quitRequested = false;
            Advertisement.ready = true;
            Advertisement.result = ShowResult.Finished;
            Advertisement.shown.Clear();
            SceneManager.LoadScene("");
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);
        static IEnumerable<Component> Components() => Active().SelectMany(g => g.components);
        static bool Running(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (c is not Behaviour b || b.enabled);

        internal static void Activate(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.components.ToList()) Wake(c);
            foreach (var child in g.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is not Behaviour b || b.enabled) Call(c, "OnEnable");
        }

        /// <summary>Calls a script's message by name; as in the engine, an exception is logged and the frame goes on.</summary>
        internal static void Call(Component c, string name, object arg = null)
        {
            if (c.destroyed) return;
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m)) methods[key] = m = c.GetType().GetMethod(name, Any);
            if (m is null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine($"{c.GetType().Name}.{name}: {e.InnerException}"); }
        }

        internal static void Send(GameObject g, string message, object arg)
        {
            foreach (var c in g.components.OfType<MonoBehaviour>().ToList()) Call(c, message, arg);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string method)
        {
            var r = new Routine { owner = owner, body = (IEnumerator)owner.GetType().GetMethod(method, Any).Invoke(owner, null) };
            coroutines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine($"{r.owner.GetType().Name} coroutine: {e}"); more = false; }
            if (!more) { coroutines.Remove(r); return; }
            r.frame = frame;
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        internal static void DestroyNow(Object o)
        {
            // Unity calls OnDisable and OnDestroy on the scripts of a destroyed object; this stub
            // calls neither and only unhooks the object and drops its coroutines and Invokes.
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
            coroutines.RemoveAll(r => r.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }
    }
}
