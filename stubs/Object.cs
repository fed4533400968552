// Plain stand-in of the Unity engine, written from what src/ calls; it is not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Removes a component from its object, or an object with its children from the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Removal is immediate here; Unity's Destroy waits until the end of the frame.
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                foreach (var child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
            }
        }

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This only sets the flag; Unity also calls OnDisable or OnEnable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                // Unity runs Awake inside AddComponent on an active object; here the script is
                // only queued.
                Engine.added.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var component = t.gameObject.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// Calls the method of that name on every script of the object, as a UI button does.
        /// </summary>
        public void SendMessage(string methodName, object value = null) => Engine.Send(this, methodName, value);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        public override string ToString() => $"{name} ({GetType().Name})";
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.RunToYield(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// Position, rotation and scale under a parent; setting the parent keeps the world placement.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 worldPosition = position, worldScale = lossyScale;
                Quaternion worldRotation = rotation;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                localScale = value == null ? worldScale : Vector3.Scale(worldScale, value.lossyScale.Inverse());
                rotation = worldRotation;
                position = worldPosition;
            }
        }

        internal Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : Vector3.Scale(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale.Inverse());
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void DetachChildren()
        {
            foreach (var child in children.ToArray())
            {
                child.parent = null;
            }
        }
    }
}
