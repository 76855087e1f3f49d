// A plain stand-in for the Unity engine: objects, components, transforms and the player loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only public instance fields are copied here, while Unity also copies private
            // serialized fields.
            GameObject copy = (original as GameObject).Copy(null);
            copy.name += "(Clone)";
            return copy as T;
        }

        /// <summary>
        /// Unity delays destruction until the end of the current frame. This stub removes the
        /// object and its children at once, and it accepts only GameObjects.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.transform.parent = null;
            go.Remove();
        }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene; a removed object counts as inactive.
        internal static List<GameObject> all = new List<GameObject>();
        private bool _active = true;
        private List<Component> _components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy =>
            _active && all.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal IEnumerable<MonoBehaviour> Scripts => _components.OfType<MonoBehaviour>().ToList();

        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public void SetActive(bool value) => _active = value;
        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        private Component Add(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        /// <summary>
        /// A message that no script receives does nothing here, while Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in Scripts)
            {
                script.Call(methodName, value);
            }
        }

        // Copies this object, its children and each one's components with their public fields.
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, _active = _active };
            copy.transform.parent = parent;
            foreach (Component component in _components)
            {
                Component target = component is Transform
                    ? copy.transform
                    : copy.Add((Component)System.Activator.CreateInstance(component.GetType()));
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(target, field.GetValue(component));
                }
            }
            if (parent == null)
            {
                copy.transform.localPosition = transform.position;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            all.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Remove();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        /// <summary>
        /// Only the parent's position is added here; Unity would also apply the parent's rotation
        /// and scale.
        /// </summary>
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        // Setting the parent keeps the world position.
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

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(Vector3 translation) => position = position + translation;
    }

    // The host's part: one call runs one frame.
    public static class PlayerLoop
    {
        private static List<MonoBehaviour> Live() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.Scripts).Where(s => s.enabled).ToList();

        private static void StartAll()
        {
            for (MonoBehaviour s = Live().Find(b => !b.started); s != null; s = Live().Find(b => !b.started))
            {
                s.started = true;
                s.Call("Start");
            }
        }

        // Start for new scripts, then the frame's messages, then Update, then the physics step.
        public static void Run(System.Action messages = null)
        {
            StartAll();
            messages?.Invoke();
            StartAll();
            foreach (MonoBehaviour script in Live())
            {
                script.Call("Update");
            }
            // Physics steps once per frame after Update here, while Unity runs it on a fixed
            // timestep before Update.
            foreach (GameObject go in GameObject.all.Where(g => g.activeInHierarchy).ToList())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && body.simulated)
                {
                    body.velocity = body.velocity + Vector3.down * 9.81f * Time.deltaTime;
                    go.transform.Translate(body.velocity * Time.deltaTime);
                }
            }
            Input.down.Clear();
            Time.frameCount++;
        }
    }
}
