// Stand-in for the Unity engine, not Unity itself: scene objects, components and the frame loop
// that runs the scripts as Unity would, with plain 2D physics (axis-aligned boxes) and no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Destroyed => destroyed;
        static bool Alive(Object o) => !(o is null) && !o.Destroyed;

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // Each component is copied field by field, shallowly, and no Awake runs; Unity
                // copies serialized data, remaps references inside the copy and calls Awake during
                // Instantiate.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0f) => Engine.destroys.Add((obj, Time.time + t));

        public static T FindObjectOfType<T>() where T : Object => Engine.Active().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        Transform ownTransform;
        /// <summary>
        /// Unity throws MissingReferenceException here; this stub throws InvalidOperationException
        /// with the same message.
        /// </summary>
        public Transform transform => destroyed ? throw new InvalidOperationException("The object of type 'GameObject' has been destroyed but you are still trying to access it.") : ownTransform;
        public bool activeSelf { get; internal set; } = true;
        internal List<Component> components = new List<Component>();

        // A prefab is kept out of the scene: it never updates, collides or gets found.
        public GameObject(string name = "GameObject", bool prefab = false)
        {
            this.name = name;
            ownTransform = AddComponent<Transform>();
            if (!prefab) Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes; unlike Unity, no OnEnable or OnDisable message is sent and no
        /// children are affected.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, no Awake or OnEnable runs here; the script gets only Start, at the
            // next Frame.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Destroyed => gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // An axis-aligned box around its object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);
        public bool isTrigger;

        internal bool Overlaps(Collider2D o)
        {
            Vector3 a = transform.position, b = o.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour b, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<(MonoBehaviour b, IEnumerator routine, float time)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // The scene's active objects, for the scripts' look-ups and for the host.
        public static IEnumerable<GameObject> Active() => objects.Where(o => o.activeSelf && !o.destroyed);

        static List<T> Components<T>() => Active().SelectMany(o => o.components).OfType<T>().ToList();
        static List<MonoBehaviour> Started() => Components<MonoBehaviour>().Where(b => b.started).ToList();

        // One frame of 1/60 s, for the host.
        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (var b in Components<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.deltaTime > 0) Physics();
            foreach (var b in Started()) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                Send(i.b, i.method);
            }
            foreach (var c in coroutines.Where(c => c.time <= Time.time).ToList())
            {
                coroutines.Remove(c);
                Resume(c.b, c.routine);
            }
            foreach (var b in Started()) Send(b, "LateUpdate");
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(d);
                d.obj.destroyed = true;
                objects.Remove(d.obj);
            }
            Input.keyDown = KeyCode.None;
            SceneManagement.SceneManager.LoadPending();
        }

        internal static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
        }

        internal static void Resume(MonoBehaviour b, IEnumerator routine)
        {
            // Any yielded value other than WaitForSeconds, null included, means no wait, so a
            // routine started in Update resumes later in the same frame; Unity resumes after the
            // next frame's Update.
            if (b && routine.MoveNext())
                coroutines.Add((b, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        static void Physics()
        {
            // Bodies only move by their velocity. Unlike Unity, there is no gravity, and solid
            // colliders never stop or separate them.
            foreach (var rb in Components<Rigidbody2D>())
                rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;

            var colliders = Components<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.gameObject.activeSelf || !b.gameObject.activeSelf || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    bool enter = !contacts.Contains((a, b));
                    Touch(a, b, enter);
                    Touch(b, a, enter);
                }
            contacts = now;
        }

        // The messages of a contact, private methods found by name: Enter on its first frame, Stay on every frame of it.
        static void Touch(Collider2D self, Collider2D other, bool enter)
        {
            // Unlike Unity, a contact sends messages without any Rigidbody2D, and no Exit message
            // is sent when it ends.
            bool trigger = self.isTrigger || other.isTrigger;
            object arg = trigger ? other : new Collision2D { gameObject = other.gameObject };
            string kind = trigger ? "OnTrigger" : "OnCollision";
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().Where(b => b.started).ToList())
            {
                if (enter) Send(b, kind + "Enter2D", arg);
                Send(b, kind + "Stay2D", arg);
            }
        }

        // Calls a script's method by name, of any access; an exception is logged and the game goes on, as in Unity.
        static void Send(MonoBehaviour b, string name, object arg = null)
        {
            if (!b) return;
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, arg == null ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
