// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour and Transform. Not the
// engine: only the members that src/ calls, and Transform.parent for the host.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool IsGone => destroyed || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual Component CopyFor(GameObject copy)
        {
            var component = (Component)MemberwiseClone();
            component.gameObject = copy;
            return component;
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Its Awake, Start and Update, private or not, are called by Engine.Step.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs routine to its first yield now; Engine.Step resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public void StartCoroutine(string methodName, object value = null) =>
            StartCoroutine((IEnumerator)Engine.Invoke(this, methodName, value));

        internal override Component CopyFor(GameObject copy)
        {
            var behaviour = (MonoBehaviour)base.CopyFor(copy);
            behaviour.awoken = behaviour.started = false;
            return behaviour;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; }

        /// <summary>Host side: puts this object under another in the hierarchy.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>Turns by the given Euler angles, in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        /// <summary>Turns so that forward points at worldPosition.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float toRadians = 180f / (float)System.Math.PI;
            rotation = Quaternion.Euler(-(float)System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * toRadians,
                (float)System.Math.Atan2(d.x, d.z) * toRadians, 0);
        }
    }
}
