// Stand-in of the Unity engine: objects, the scene graph and components, without rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual bool Alive
        {
            get { return !destroyed; }
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null && obj.Alive;
        }

        // Clones a prefab GameObject, its components and children, into the live scene.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned here, whereas Unity also accepts a component and
            // clones its whole GameObject.
            return ((GameObject)original).Clone(original.name + "(Clone)", null);
        }

        // Takes a GameObject out of the scene; its scripts and coroutines stop.
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            // Destroying a component does nothing in this stub, unlike Unity, which removes the
            // component from its GameObject. A GameObject is marked destroyed here at once,
            // whereas Unity waits until after the current Update loop.
            if (gameObject == null)
                return;
            gameObject.MarkDestroyed();
            gameObject.transform.parent = null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        // A new GameObject joins the live scene as a root object.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Engine.Roots.Add(this);
        }

        // Finds a live object by name, or null.
        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.Objects())
            {
                if (gameObject.name == name)
                    return gameObject;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        // The object itself first, then its descendants.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Engine.Components<T>(Engine.Tree(this)).ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : null;
        }

        // Calls the named method on every script of this object; the method may take no parameter.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && Alive)
                    behaviour.Call(methodName, value);
            }
        }

        internal GameObject Clone(string cloneName, Transform parent)
        {
            GameObject clone = new GameObject(cloneName);
            clone.transform.parent = parent;
            clone.transform.position = transform.position;
            clone.transform.localScale = transform.localScale;
            clone.transform.eulerAngles = transform.eulerAngles;
            foreach (Component component in components)
                clone.components.Add(component.CloneTo(clone));
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Clone(child.name, clone.transform);
            return clone;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Transform child in transform.children)
                child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal override bool Alive
        {
            get { return gameObject; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        internal virtual Component CloneTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// position is a plain field here, so moving a parent leaves its children's positions as
        /// they were, unlike Unity, where position is in world space and follows the parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        // Setting the parent moves the object, with its children, under the new parent.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    Engine.Roots.Remove(gameObject);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else if (gameObject.Alive)
                    Engine.Roots.Add(gameObject);
            }
        }
    }
}
