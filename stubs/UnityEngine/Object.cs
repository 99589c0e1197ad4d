// Stand-in for Unity 4's UnityEngine (the engine itself is not rebuilt): the object model the
// scripts use - Object, GameObject, Component, Transform, MonoBehaviour and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model over a plain object graph. GameObjects register with Engine
    /// when created, own a Transform and a component list, and are found, activated, cloned and
    /// destroyed through Engine calls. Object equality treats destroyed objects as null, as Unity
    /// does. Instantiate copies a whole hierarchy by reflecting over public fields and remaps
    /// references that point inside the copied tree to their copies.
    /// </summary>
    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Clones a GameObject (or a component's GameObject) with its children and components.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            GameObject clone = source.CloneTree();
            clone.name = source.name + "(Clone)";
            // The rotation argument is ignored here, while Unity gives the clone that rotation.
            clone.transform.position = position;
            Engine.Refresh(clone);
            return component != null ? (Object)clone.GetComponent(component.GetType()) : clone;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                Engine.ScheduleDestroy(obj, Time.time + t);
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.LiveObjects())
            {
                Component c = go.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();
        private readonly Transform ownTransform;

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            Engine.Add(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>In the running scene: not destroyed and not part of a prefab.</summary>
        internal bool InScene
        {
            get
            {
                Transform root = transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                return !destroyed && !root.gameObject.prefab;
            }
        }

        internal bool Live
        {
            get { return InScene && activeInHierarchy; }
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Light light { get { return GetComponent<Light>(); } }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.LiveObjects())
            {
                // Only whole names match here, while Unity reads a name that contains '/' as a
                // path through the hierarchy.
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActiveRecursively(state);
            }
            Engine.Refresh(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Unity's serializer gives every null public GUIStyle field a style; here it is named after the field.</summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(c) == null)
                {
                    field.SetValue(c, new GUIStyle { name = field.Name });
                }
            }
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName))
                {
                    received = true;
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>A copy of this object and its children, with public fields copied and references inside the tree remapped.</summary>
        internal GameObject CloneTree()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneInto(null, map);
            foreach (Object copy in map.Values)
            {
                if (copy is Component && !(copy is Transform))
                {
                    foreach (FieldInfo field in PublicFields(copy.GetType()))
                    {
                        Object value = field.GetValue(copy) as Object;
                        if ((object)value != null && map.ContainsKey(value))
                        {
                            field.SetValue(copy, map[value]);
                        }
                    }
                }
            }
            return clone;
        }

        private GameObject CloneInto(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(name);
            clone.tag = tag;
            clone.activeSelf = activeSelf;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.eulerAngles = transform.eulerAngles;
            clone.transform.SetParentRaw(parent);
            map[this] = clone;
            map[transform] = clone.transform;
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = clone;
                foreach (FieldInfo field in PublicFields(c.GetType()))
                {
                    object value = field.GetValue(c);
                    Array array = value as Array;
                    // Only public fields are copied, and references other than arrays, such as
                    // lists, stay shared with the original. Unity also copies private fields
                    // marked [SerializeField] and gives the clone its own copies of serializable
                    // classes and lists.
                    field.SetValue(copy, array != null ? array.Clone() : value);
                }
                clone.components.Add(copy);
                map[c] = copy;
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.CloneInto(clone.transform, map);
            }
            return clone;
        }

        private static IEnumerable<FieldInfo> PublicFields(Type type)
        {
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Light light { get { return gameObject.light; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>Position is the parent's position plus localPosition; rotation is kept as euler angles only.</summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // No rotation or scale of the parent is applied, so children of a turned parent do not
            // move around it, unlike in Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                SetParentRaw(value);
                position = world;
            }
        }

        internal void SetParentRaw(Transform value)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = value;
            if (value != null)
            {
                value.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            // The angles are added component by component, while Unity composes rotations, which
            // gives a different result once more than one axis turns.
            eulerAngles = eulerAngles + eulers;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool on;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartRoutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = Engine.FindMessage(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            return StartCoroutine((IEnumerator)method.Invoke(this, args));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
