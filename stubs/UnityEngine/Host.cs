// A plain stand-in for the Unity engine, which cannot run here: only the members that the game, the
// painting library, the example and the tests call, with Unity's names and behaviour, doing the
// work in plain form. Nothing is drawn and no sound is heard: renderers, textures and audio are
// kept as data that can be read back.
//
// The members that Unity itself does not have are the host's side, all in this class: registering
// scenes (RegisterScene), stepping frames with their input (Step, Run), marking prefabs (MakePrefab), feeding input
// (SetTouches, SetKey, SetMouse, SetAxis, SetHeadRotation, ApplicationPause), handing a particle
// system its collisions (ParticleCollision), the player prefs file (PrefsFile) and the one-shot
// sounds played (Sounds). Beside them: UnityEventBase.AddVoidPersistentListener (a method with no
// arguments wired to an event, as the inspector does), the ParticleCollisionEvent constructor,
// AudioSource.isPaused (to tell paused music from stopped), and public constructors for Sprite,
// AudioClip and Material, so that the host can make placeholder art.
//
// One frame is 0.02 s: Start for behaviours not yet started, FixedUpdate, the physics step, the
// frame's input (as Unity's event system sends it), Update, coroutines, then the destroys and the
// scene load asked for during the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        /// <summary>The player prefs file.</summary>
        public static string PrefsFile = "player.prefs";

        /// <summary>The names of the clips played as one-shots, oldest first.</summary>
        public static readonly List<string> Sounds = new List<string>();

        internal static int frame;
        internal static Touch[] touches = new Touch[0];
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mousePosition;
        internal static Quaternion headRotation = Quaternion.identity;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Object> destroys = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool inFrame, building, appPaused;
        static string pendingScene;
        static AsyncOperation pendingOp;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int afterFrame;
        }

        // ---- the host's side ----

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (var n = Mathf.RoundToInt(seconds / FrameTime); n > 0; n--) Step();
        }

        /// <summary>One frame, with the input (clicks, pointer events) that comes in it; none while the app is in the background.</summary>
        public static void Step(Action input = null)
        {
            if (appPaused) return;
            inFrame = true;
            frame++;
            var behaviours = SceneObjects().Where(Live).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours)
                if (Enabled(b) && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in behaviours)
                if (Enabled(b) && b.started) Send(b, "FixedUpdate");
            PhysicsStep();
            input?.Invoke();
            foreach (var b in behaviours)
                if (Enabled(b) && b.started) Send(b, "Update");
            RunCoroutines();
            while (destroys.Count > 0)
            {
                var list = destroys.ToArray();
                destroys.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            keysDown.Clear();
            inFrame = false;
            if (pendingScene != null)
            {
                var (name, op) = (pendingScene, pendingOp);
                pendingScene = null;
                LoadNow(name, op);
            }
        }

        /// <summary>Takes a built object out of the scene: no messages, no physics, not found.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            roots.Remove(go);
            go.inScene = false;
            go.isPrefab = true;
            Refresh(go);
            return go;
        }

        public static void SetTouches(params Touch[] fingers) => touches = fingers;
        public static void SetMouse(Vector3 position) => mousePosition = position;
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetHeadRotation(Quaternion rotation) => headRotation = rotation;

        public static void SetKey(KeyCode key, bool held)
        {
            if (held && keysHeld.Add(key)) keysDown.Add(key);
            if (!held) keysHeld.Remove(key);
        }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void ApplicationPause(bool paused)
        {
            appPaused = paused;
            foreach (var b in SceneObjects().Where(Live).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                Send(b, "OnApplicationPause", paused);
        }

        /// <summary>The particles of system hit other: OnParticleCollision(other) on the system's object.</summary>
        public static void ParticleCollision(ParticleSystem system, GameObject other, params ParticleCollisionEvent[] events)
        {
            system.collisions = events.Select(e => { e.other = other; return e; }).ToList();
            SendAll(system.gameObject, "OnParticleCollision", other);
            system.collisions.Clear();
        }

        // ---- the engine's inside ----

        internal static void AddRoot(GameObject go)
        {
            roots.Add(go);
            go.inScene = true;
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                yield return g;
                for (var i = g.transform.children.Count - 1; i >= 0; i--) stack.Push(g.transform.children[i].gameObject);
            }
        }

        static IEnumerable<GameObject> Subtree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Subtree(c.gameObject)));

        internal static bool Live(GameObject g)
        {
            if (g.destroyed || !g.active) return false;
            var t = g.transform;
            while (t.parent != null) { t = t.parent; if (!t.gameObject.active) return false; }
            return t.gameObject.inScene;
        }

        static bool Enabled(MonoBehaviour b) => !b.destroyed && b.enabled && Live(b.gameObject);

        /// <summary>Brings Awake, OnEnable and OnDisable up to date after a change of state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building || go.destroyed) return;
            foreach (var g in Subtree(go).ToList())
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed) continue;
                    if (Live(g) && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
                    var on = b.awoken && Enabled(b);
                    if (on && !b.onEnabled) { b.onEnabled = true; Send(b, "OnEnable"); }
                    else if (!on && b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
                    if (!Live(g)) StopCoroutines(b);
                }
        }

        internal static void Reparent(Transform t, Transform parent)
        {
            var g = t.gameObject;
            if (t.m_Parent != null) t.m_Parent.children.Remove(t);
            else { roots.Remove(g); g.inScene = false; }
            t.m_Parent = parent;
            if (parent != null) parent.children.Add(t);
            else if (!g.isPrefab) AddRoot(g);
            Refresh(g);
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine($"{b.GetType().Name}.{message}: {e.InnerException}"); }
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed && Live(g)) Send(b, message, arg);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == (object)owner);

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine($"{r.owner.GetType().Name} coroutine: {e}"); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.afterFrame = frame;
            // Only WaitForSeconds delays a coroutine here, and any other yielded value resumes it
            // on the next frame. That includes a nested coroutine and WaitForEndOfFrame, whereas
            // Unity waits for a yielded coroutine to finish and waits out WaitForEndOfFrame until
            // the frame's rendering is done.
            r.until = r.body.Current is WaitForSeconds w ? Now + w.seconds : 0;
        }

        static double Now => frame * (double)FrameTime;

        static void RunCoroutines()
        {
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && frame > r.afterFrame && Now >= r.until - 1e-6)
                    Advance(r);
        }

        // ---- destroying, scenes ----

        internal static void QueueDestroy(Object obj)
        {
            if (!(obj is null) && !obj.destroyed) destroys.Add(obj);
        }

        static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            var comps = o is GameObject g ? Subtree(g).SelectMany(x => x.components).ToList() : new List<Component>();
            if (o is Component c) comps.Add(c);
            foreach (var b in comps.OfType<MonoBehaviour>())
                if (b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
            foreach (var b in comps.OfType<MonoBehaviour>())
                if (b.awoken) Send(b, "OnDestroy");
            foreach (var b in comps.OfType<MonoBehaviour>()) StopCoroutines(b);
            if (o is GameObject go)
            {
                var p = go.transform.m_Parent;
                if (p != null) p.children.Remove(go.transform); else roots.Remove(go);
                foreach (var x in Subtree(go)) x.destroyed = true;
            }
            else if (o is Component comp && !(comp is Transform)) comp.gameObject.components.Remove(comp);
            foreach (var x in comps) x.destroyed = true;
            o.destroyed = true;
        }

        internal static void QueueScene(string name, AsyncOperation op)
        {
            // Outside a frame the scene is built within this call, whereas Unity's LoadScene never
            // finishes loading before the next frame.
            if (inFrame) { pendingScene = name; pendingOp = op; }
            else LoadNow(name, op);
        }

        static void LoadNow(string name, AsyncOperation op)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Console.Error.WriteLine($"Scene '{name}' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (var r in roots.ToArray()) DestroyNow(r);
            routines.Clear();
            contacts.Clear();
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var r in roots.ToArray()) Refresh(r);
            // The async operation is done as soon as the scene is built. Unity's LoadSceneAsync
            // completes over later frames instead.
            if (op != null) op.isDone = true;
        }

        // ---- Instantiate ----

        static readonly object Skip = new object();

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();

            GameObject Make(GameObject s, Transform p)
            {
                var d = new GameObject(s.name, false) { tag = s.tag, layer = s.layer, active = s.active };
                map[s] = d;
                foreach (var c in s.components)
                {
                    var dc = c is Transform ? d.transform : (Component)Activator.CreateInstance(c.GetType());
                    if (!(c is Transform)) { dc.gameObject = d; d.components.Add(dc); }
                    map[c] = dc;
                    pairs.Add((c, dc));
                }
                d.transform.m_Parent = p;
                p?.children.Add(d.transform);
                foreach (var child in s.transform.children.ToArray()) Make(child.gameObject, d.transform);
                return d;
            }

            var root = Make(source, null);
            root.name = source.name + "(Clone)";
            foreach (var (s, d) in pairs) CopyFields(s, d, s.GetType(), map);
            if (parent != null) { root.transform.m_Parent = parent; parent.children.Add(root.transform); }
            else AddRoot(root);
            if (position.HasValue)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation.Value;
            }
            Refresh(root);
            return (Object)map[original];
        }

        static bool Serialized(FieldInfo f) =>
            !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (Serialized(f)) yield return f;
        }

        static void CopyFields(object source, object target, Type type, Dictionary<object, object> map)
        {
            foreach (var f in SerializedFields(type))
            {
                var v = Copy(f.GetValue(source), map);
                if (v != Skip) f.SetValue(target, v);
            }
        }

        /// <summary>A field value for the copy: references into the original point at the copy.</summary>
        static object Copy(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                // A delegate field is copied into the clone, rebound to the cloned target when
                // that target is part of the copy. Unity's Instantiate does not serialize
                // delegates, so its clone keeps only what the field's initializer gives.
                case Delegate d: return d.Target != null && map.TryGetValue(d.Target, out var t) ? Delegate.CreateDelegate(d.GetType(), t, d.Method) : d;
                case string _: return v;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (var i = 0; i < a.Length; i++) { var e = Copy(a.GetValue(i), map); na.SetValue(e == Skip ? null : e, i); }
                    return na;
            }
            var type = v.GetType();
            // Any struct is copied whole, including one not marked Serializable, whose fields
            // Unity's Instantiate would leave at their defaults.
            if (type.IsValueType) return v;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) { var c = Copy(e, map); list.Add(c == Skip ? null : c); }
                return list;
            }
            if ((type.Attributes & TypeAttributes.Serializable) != 0)
            {
                var n = Activator.CreateInstance(type, true);
                CopyFields(v, n, type, map);
                return n;
            }
            return Skip;
        }

        /// <summary>As Unity's serializer does: no serialized string, array, list or plain class is null.</summary>
        internal static void FillSerialized(Component c)
        {
            foreach (var f in SerializedFields(c.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) continue;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (!t.IsAbstract && !t.IsValueType && (t.Attributes & TypeAttributes.Serializable) != 0
                    || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(t, true));
            }
        }

        // ---- physics ----

        static void PhysicsStep()
        {
            // The physics step only moves each Rigidbody by its velocity and spin, with no
            // gravity, drag or collision response, and checks only sphere colliders for overlap.
            // Unity's physics applies gravity to rigidbodies by default and pushes touching bodies
            // apart.
            foreach (var rb in Object.FindObjectsOfType<Rigidbody>())
            {
                rb.transform.position += rb.velocity * FrameTime;
                var w = rb.angularVelocity;
                if (w != Vector3.zero)
                    rb.transform.rotation = Quaternion.AngleAxis(w.magnitude * FrameTime * Mathf.Rad2Deg, w) * rb.transform.rotation;
            }
            var colliders = Object.FindObjectsOfType<SphereCollider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var hits = new List<(SphereCollider, SphereCollider, bool)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                var a = colliders[i];
                if (a.attachedRigidbody == null) continue;
                for (var j = 0; j < colliders.Count; j++)
                {
                    var b = colliders[j];
                    if (j == i || b.gameObject == a.gameObject || (b.attachedRigidbody != null && j < i)) continue;
                    if (Vector3.Distance(a.WorldCenter, b.WorldCenter) >= a.WorldRadius + b.WorldRadius) continue;
                    var key = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    now.Add(key);
                    hits.Add((a, b, contacts.Contains(key)));
                }
            }
            // Pairs that stopped overlapping leave the contact set without any message, whereas
            // Unity sends OnCollisionExit when a contact ends.
            contacts = now;
            foreach (var (a, b, stay) in hits)
            {
                if (!a.enabled || !b.enabled || !Live(a.gameObject) || !Live(b.gameObject)) continue;
                var message = stay ? "OnCollisionStay" : "OnCollisionEnter";
                SendAll(a.gameObject, message, Collide(a, b));
                SendAll(b.gameObject, message, Collide(b, a));
            }
        }

        static Collision Collide(SphereCollider self, SphereCollider other)
        {
            var normal = (self.WorldCenter - other.WorldCenter).normalized;
            if (normal == Vector3.zero) normal = Vector3.up;
            Vector3 Velocity(Collider c) => c.attachedRigidbody != null ? c.attachedRigidbody.velocity : Vector3.zero;
            return new Collision
            {
                gameObject = other.gameObject,
                relativeVelocity = Velocity(self) - Velocity(other),
                contacts = new[] { new ContactPoint { point = other.WorldCenter + normal * other.WorldRadius, normal = normal } }
            };
        }
    }
}
