// Stands in for Unity's objects and components: GameObjects with their components, the transform
// hierarchy, and the calls to Awake, OnEnable, Start and coroutines that the engine makes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False when the reference is null or the object was destroyed.</summary>
        public static implicit operator bool(Object target) => target != null && !(target is Component c ? c.gameObject : target).destroyed;

        /// <summary>
        /// Only a GameObject can be passed here, so a Component fails the cast, while Unity keeps
        /// the component's whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => Engine.Root((GameObject)target).scene = null;

        /// <summary>
        /// A Component fails this cast too, while Unity's DestroyImmediate removes just that
        /// component.
        /// </summary>
        public static void DestroyImmediate(Object target) => Engine.Destroy((GameObject)target);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        /// <summary>The scene that built the object; null once it is kept across loads.</summary>
        internal string scene = Engine.building;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string value) => tag == value;

        /// <summary>
        /// Unity's AddComponent&lt;T&gt; has no new() constraint and calls Awake at once on an
        /// active object; here that call waits while a scene is being built.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

        /// <summary>
        /// Calls the method of that name and argument count on every script of the object, the
        /// values converted to its parameter types; a coroutine method is started as a coroutine.
        /// </summary>
        public void SendMessage(string methodName, params object[] values)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                var method = Engine.Find(script.GetType(), methodName, values.Length);
                if (method == null) continue;
                received = true;
                // Unity's SendMessage takes one value and does not convert it; here each argument
                // goes through Convert.ChangeType, so a float 3 reaches an int parameter as 3.
                object[] args = values.Zip(method.GetParameters(), (value, parameter) =>
                    value is System.IConvertible && !parameter.ParameterType.IsInstanceOfType(value)
                        ? System.Convert.ChangeType(value, parameter.ParameterType, System.Globalization.CultureInfo.InvariantCulture)
                        : value).ToArray();
                if (Engine.Invoke(script, method, args) is IEnumerator routine) script.StartCoroutine(routine);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set { on = value; Engine.Refresh(gameObject); }
        }

        internal bool Live => on && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enableCalled, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);

        public void StartCoroutine(string methodName) =>
            Engine.StartRoutine(this, (IEnumerator)Engine.Invoke(this, Engine.Find(GetType(), methodName, 0)), methodName);

        /// <summary>Stops only the coroutines that were started by this name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Routine routine in Engine.routines)
                if (routine.owner == this && routine.name == methodName) routine.dead = true;
        }

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Invoke(this, Engine.Find(GetType(), methodName, 0));
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            Engine.Refresh(gameObject);
        }

        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    public class HideInInspector : System.Attribute
    {
    }
}
