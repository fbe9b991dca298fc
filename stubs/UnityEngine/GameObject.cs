// Stand-in for the Unity engine's GameObject: a named, tagged holder of components in a
// hierarchy. Not the engine: only the members that src/ calls, and AddComponent for the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Holds an object's components, with its Transform first, and adds each new object to Engine's
    /// list so that Find, Step and Destroy see it; Clone copies the components and children down
    /// the hierarchy.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        /// <summary>Host side: the scene's or the inspector's part.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake runs only at the next Engine.Step in this stub, unlike Unity, which calls
            // Awake inside AddComponent on an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.children.Count; i++)
            {
                found = transform.children[i].gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Engine.Active<GameObject>().FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Active<GameObject>().FirstOrDefault(o => o.tag == tag);

        /// <summary>Calls the method of that name on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Invoke(behaviour, methodName, value);
            }
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(name + "(Clone)");
            CopyInto(copy, position - transform.position);
            copy.transform.rotation = rotation;
            copy.activeSelf = true;
            return copy;
        }

        void CopyInto(GameObject copy, Vector3 offset)
        {
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.position = transform.position + offset;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
            {
                copy.components.Add(component.CopyFor(copy));
            }
            foreach (Transform child in transform.children)
            {
                var childCopy = new GameObject(child.name);
                childCopy.transform.parent = copy.transform;
                child.gameObject.CopyInto(childCopy, offset);
            }
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.DestroyNow();
            }
        }
    }
}
