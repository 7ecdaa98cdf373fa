// Stand-in for the Unity engine: its objects, components and scripts, with only the members the game's scripts call.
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
        public static bool operator ==(Object a, Object b) => (object)a == b || IsNull(a) && IsNull(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public override bool Equals(object o) => (object)this == o;
        public override int GetHashCode() => base.GetHashCode();

        // Copies the GameObject (of a component: its GameObject) and returns the copy's matching object.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            Object result = copy;
            foreach (Component component in source.components)
            {
                // A shallow copy: a field that pointed at another part of the source still points
                // there, where Unity's Instantiate points it at the copy's part.
                Component clone = (Component)component.MemberwiseClone();
                copy.Add(clone);
                if ((object)component == original) result = clone;
            }
            return (T)result;
        }

        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add((obj, Engine.time + t));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine started = new Engine.Routine { owner = this, routine = routine };
            Engine.routines.Add(started);
            Engine.Step(started);
        }

        // Awake, Start and Update are called by name, whatever their access.
        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public class GameObject : Object
    {
        public string tag;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        /// <summary>
        /// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;
        /// <summary>
        /// A name with "/" matches only an object of that literal name here; Unity reads it as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                script.awoken = script.started = false;
                Engine.behaviours.Add(script);
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }
}
