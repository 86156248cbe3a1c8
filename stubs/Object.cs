// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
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

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        // With t, the object goes at Time.time + t; the earliest pending call wins.
        public static void Destroy(GameObject obj, float t = 0)
        {
            if (!obj)
            {
                return;
            }
            if (t > 0)
            {
                obj.dueDestroy = Math.Min(obj.dueDestroy, Time.time + t);
                return;
            }
            obj.destroyed = true;
            GameObject.scene.Remove(obj);
            foreach (GameObject child in GameObject.scene.Where(g => g.transform.parent == obj.transform).ToList())
            {
                Destroy(child);
            }
        }

        // Copies a prefab into the scene; fields that point at the original or its components point at the copy's.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            Dictionary<object, object> map = new Dictionary<object, object> { [original] = copy, [original.transform] = copy.transform };
            foreach (Component c in original.components.Skip(1))
            {
                map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component).ToList())
            {
                for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        public static T FindObjectOfType<T>() => GameObject.All<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        // host: the objects of the scene, in the order they were made
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal float dueDestroy = float.MaxValue;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;

        // host: inScene false makes a prefab, kept out of the scene
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                scene.Add(this);
            }
        }

        internal bool Kept => transform.parent == null ? kept : transform.parent.gameObject.Kept;

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);

        // The components of type T on the scene's objects, in scene order.
        internal static List<T> All<T>() => scene.SelectMany(g => g.components).OfType<T>().ToList();

        // Calls the method of that name, private or public, on every behaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal int stage;
        internal readonly List<(IEnumerator routine, int frame)> routines = new List<(IEnumerator, int)>();
        internal readonly List<(string method, float due, float repeat)> invokes = new List<(string, float, float)>();

        internal void Call(string method, params object[] args)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(this, info.GetParameters().Length == 0 ? null : args);
        }

        // Runs to the first yield at once, then one step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, Time.frame));
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));
    }

    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        public Transform parent; // host
        public Vector3 localPosition; // host
        public Quaternion rotation;

        // A child's position follows its parent's.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Rotation stays at zero, so Self and World move alike.
        public void Translate(Vector3 translation, Space relativeTo) => position += translation;

        public void Translate(float x, float y, float z, Space relativeTo) => position += new Vector3(x, y, z);
    }
}
