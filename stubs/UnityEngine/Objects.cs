// Stands in for the Unity engine: objects, components, scripts and transforms of the running scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the whole object with its children and components; fields that pointed at the
        /// original or its parts point at the copy's.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Copy(copies, null);
            foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
            {
                for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(script) is Object value && copies.TryGetValue(value, out Object replaced))
                            field.SetValue(script, replaced);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)copies[original];
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // This stub casts to GameObject, so passing a component throws InvalidCastException,
            // while Unity's Destroy also removes a single component.
            Engine.destroys.Add(((GameObject)obj, Engine.FramesFrom(t)));
        }
    }

    public class GameObject : Object
    {
        static int instances;
        readonly int instanceID = ++instances;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public bool destroyed;
        /// <summary>A prefab is an asset: not updated, found or shown; its copies are live.</summary>
        public readonly bool prefab;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = AddComponent<Transform>();
            if (!prefab)
                Engine.scene.Add(this);
        }

        public int GetInstanceID() => instanceID;

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here, whereas Unity also sends OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Finds an active object by its name, or by a path of names "A/B/C".</summary>
        public static GameObject Find(string name)
        {
            string[] names = name.Split('/');
            return Engine.scene.FirstOrDefault(candidate => candidate.activeInHierarchy && candidate.Ends(names, names.Length));
        }

        bool Ends(string[] names, int count) =>
            count == 0 || name == names[count - 1] && (count == 1 || transform.parent != null && transform.parent.gameObject.Ends(names, count - 1));

        internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
        {
            // The copy keeps the original's name here, whereas Unity names an instantiated object
            // after the original with (Clone) appended.
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (Component component in components.Where(c => c != transform))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                    script.started = false;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copies, copy.transform);
            return copy;
        }

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(child => child.gameObject.Tree()).Prepend(this);

        /// <summary>Calls the named method on every script of this object, as the engine's messages do.</summary>
        internal void Send(string method, object argument)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                script.Call(method, argument);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal new object MemberwiseClone() => base.MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.FramesFrom(time)));
        }

        internal void Call(string method, params object[] arguments)
        {
            MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                found?.Invoke(this, found.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent;
        public readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.rotation * localPosition + parent.position;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        public void SetParent(Transform newParent)
        {
            Vector3 keptPosition = position;
            Quaternion keptRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = keptPosition;
            rotation = keptRotation;
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(Vector3 axis, float angle) { rotation *= Quaternion.AngleAxis(angle, axis); }

        public void Rotate(Vector3 eulers) { rotation *= Quaternion.Euler(eulers); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Only RectTransform has a localScale in this stub; in Unity every Transform has one.
        /// </summary>
        public Vector3 localScale = new Vector3(1, 1, 1);
    }
}
