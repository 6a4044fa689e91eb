// A stand-in for the Unity engine, which can't be had here: the scene's objects and their components,
// with only the members that the game's scripts and its host call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Host.objects.Add(this);
        }

        public static GameObject Find(string name) => Host.objects.Find(o => o.activeSelf && o.name == name);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method of that name on each component that has one, as Unity does for OnTriggerEnter.
        public void SendMessage(string methodName, object value)
        {
            foreach (var component in components.ToArray())
                Host.Call(component, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        public Vector3 position;
        readonly List<Transform> children = new List<Transform>();
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Here the old parent keeps the child, unlike Unity, which moves it.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, Quaternion.identity);

        // A new instance of each component, so that its field initializers run again, with the public fields copied.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            // Only public fields are copied and no child objects, unlike Unity, which also clones
            // serialized private fields and the whole hierarchy.
            foreach (var component in original.components)
            {
                var copy = clone.AddComponent(component.GetType());
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(copy, field.GetValue(component));
            }
            return clone;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject obj) => Host.destroyed.Add(obj);
    }
}
