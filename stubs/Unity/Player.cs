// Stand-in for the Unity web player that hosts the game: the frame loop (Start, Update, coroutines,
// LateUpdate, level loading), message sending, Destroy and Instantiate, and a console that stands in
// for the player's window, mouse and keyboard. Not Unity; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Player
    {
        /// <summary>
        /// Every frame advances game time by exactly 0.02 s times timeScale, unlike Unity, where
        /// deltaTime follows the real time each frame took.
        /// </summary>
        public const float Step = 0.02f;
        public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
        public static readonly List<string> Errors = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pendingLevel;
        static GameObject hovered;

        // Forgets every object, coroutine, key and level builder: a new player.
        public static void Reset()
        {
            foreach (var list in new IList[] { objects, behaviours, coroutines, Errors }) list.Clear();
            Levels.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            UnityEngine.Physics.touching.Clear();
            pendingLevel = null;
            hovered = null;
            Time.timeScale = 1;
            Time.time = 0;
            Screen.fullScreen = false;
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            UnityEngine.Physics.Step();
            foreach (var b in behaviours.Where(b => b.started).ToList()) if (Live(b)) Call(b, "Update", null);
            foreach (var co in coroutines.ToList()) Tick(co);
            foreach (var b in behaviours.Where(b => b.started).ToList()) if (Live(b)) Call(b, "LateUpdate", null);
            Input.pressed.Clear();
            if (pendingLevel != null) LoadLevel();
        }

        static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (var b in behaviours.ToList().Where(b => !b.started && Live(b)))
                {
                    b.started = any = true;
                    if (Call(b, "Start", null) is IEnumerator routine) StartCoroutine(b, routine);
                }
            }
        }

        // The new level's objects are built and started at the end of the frame that asked for it.
        static void LoadLevel()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (var root in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Destroy(root);
            if (Levels.TryGetValue(level, out Action build)) build();
            else Console.WriteLine("Level " + level + " has no builder yet");
            RunStarts();
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; found == null && t != null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = found;
        }

        // Calls a script's method by name, with the argument where it takes one. An exception is
        // written out and kept in Errors, as the player's console would show it, and the frame goes on.
        internal static object Call(Component target, string name, object arg)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
                return null;
            }
        }

        static void Fail(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }

        internal static void Send(GameObject target, string name, object arg, bool requireReceiver)
        {
            bool received = false;
            foreach (var c in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (Method(c.GetType(), name) == null) continue;
                received = true;
                if (Call(c, name, arg) is IEnumerator routine) StartCoroutine(c, routine);
            }
            if (!received && requireReceiver) Console.WriteLine("SendMessage " + name + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            if (routine == null) return co;
            co.routines.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Tick(Coroutine co)
        {
            if (co.done) return;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
            {
                Finish(co);
                return;
            }
            // A disabled script's coroutines wait here until it is enabled again. In Unity,
            // disabling a MonoBehaviour leaves its coroutines running, and only deactivating or
            // destroying the object stops them.
            if (!co.owner.enabled) return;
            switch (co.waitingFor)
            {
                case double wake when Time.time + 1e-6 < wake: return;
                case Coroutine inner when !inner.done: return;
                case WWW www when !www.isDone: return;
            }
            Advance(co);
        }

        static void Advance(Coroutine co)
        {
            co.waitingFor = null;
            while (co.routines.Count > 0)
            {
                IEnumerator top = co.routines.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Fail(e); more = false; co.routines.Clear(); }
                if (!more)
                {
                    if (co.routines.Count > 0) co.routines.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.routines.Push(nested); continue; }
                co.waitingFor = y is WaitForSeconds w ? Time.time + w.seconds : y;
                return;
            }
            Finish(co);
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        /// <summary>
        /// Destruction happens at once: the object leaves objects, behaviours and its parent's
        /// children before the call returns, whereas Unity's Destroy waits until after the current
        /// Update loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                behaviours.RemoveAll(b => b.gameObject == g);
                objects.Remove(g);
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) behaviours.Remove(b);
            }
        }

        // A deep copy: the object, its children, their components and the components' field values,
        // with references inside the copied tree pointed at the copies.
        internal static Object Clone(Object original)
        {
            if (original is Component c) return ((GameObject)Clone(c.gameObject)).GetComponent(c.GetType());
            var source = (GameObject)original;
            var map = new Dictionary<object, object>();
            var pending = new List<(Component from, Component to)>();
            GameObject copy = CopyTree(source, null, map, pending);
            foreach (var (from, to) in pending)
            {
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every instance field not marked NonSerialized is copied, private ones
                        // included, while Unity's Instantiate copies only the fields it serializes
                        // (public ones and those marked SerializeField).
                        if (f.Attributes.HasFlag(FieldAttributes.NotSerialized)) continue;
                        object v = f.GetValue(from);
                        f.SetValue(to, v != null && map.TryGetValue(v, out object mapped) ? mapped : v);
                    }
                if (!(to is Transform)) to.gameObject.Attach(to);
            }
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pending)
        {
            // The copy keeps the source's name exactly, whereas Unity's Instantiate gives the
            // clone the name with (Clone) added.
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            copy.transform.parent = parent;
            map[source] = copy;
            foreach (var c in source.components)
            {
                var to = c is Transform ? copy.transform : (Component)Activator.CreateInstance(c.GetType());
                if (!(c is Transform)) to.gameObject = copy;
                map[c] = to;
                pending.Add((c, to));
            }
            foreach (var child in source.transform.children) CopyTree(child.gameObject, copy.transform, map, pending);
            return copy;
        }

        // The console: one command a line, one frame after each. Returns false on quit.
        public static bool Execute(string line)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) { Frame(); return true; }
            string cmd = w[0], arg = w.Length > 1 ? w[1] : null;
            if (cmd == "quit") return false;
            if (cmd == "wait")
            {
                if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) Console.WriteLine("Not a number of seconds: " + arg);
                for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
                return true;
            }
            if (cmd == "down" || cmd == "up" || cmd == "press")
            {
                if (!Enum.TryParse(arg, out KeyCode key)) Console.WriteLine("No key " + arg);
                else if (cmd == "up") Input.held.Remove(key);
                else if (Input.held.Add(key)) Input.pressed.Add(key);
                Frame();
                if (cmd == "press") Input.held.Remove(key);
                return true;
            }
            GameObject target = arg == null ? null : GameObject.Find(arg);
            if (!new[] { "click", "hover", "send", "show" }.Contains(cmd)) Console.WriteLine("Unknown command " + cmd);
            else if (target == null) Console.WriteLine("No active object " + arg);
            else if (cmd == "click" || cmd == "hover")
            {
                if (hovered != target)
                {
                    if (hovered != null && !hovered.destroyed) Send(hovered, "OnMouseExit", null, false);
                    hovered = target;
                    Send(target, "OnMouseEnter", null, false);
                }
                if (cmd == "click") Send(target, "OnMouseDown", null, false);
            }
            else if (cmd == "send") Send(target, w.Length > 2 ? w[2] : null, w.Length > 3 ? string.Join(" ", w.Skip(3)) : null, true);
            else Console.WriteLine(Show(target));
            Frame();
            return true;
        }

        public static string Show(GameObject g)
        {
            var parts = new List<string> { g.name + ": " + (g.activeInHierarchy ? "active" : "inactive"),
                "position " + g.transform.position, "scale " + g.transform.localScale, "rotation " + g.transform.eulerAngles };
            parts.AddRange(g.components.Select(c => c.Describe()).Where(d => d != null));
            return string.Join(" | ", parts);
        }

        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null && Execute(line)) { }
        }
    }
}
