// Stand-in for the Unity engine's UnityEngine.Object: the base of every scene object and asset.
// Not the engine: only the members that the scripts in src/ call.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool IsGone => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.IsGone;

        // A destroyed object compares equal to null and reads as false, as in Unity.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies a GameObject, or the GameObject of a Component, with its components and
        /// children; the copy is active and placed at position.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (original is GameObject go)
            {
                return (T)(Object)go.Clone(position, rotation);
            }
            var component = (Component)(Object)original;
            int index = component.gameObject.components.IndexOf(component);
            return (T)(Object)component.gameObject.Clone(position, rotation).components[index];
        }

        /// <summary>Removes obj after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj)
            {
                Engine.destroys.Add((obj, Engine.time + t));
            }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active<T>().ToArray();

        internal virtual void DestroyNow() => destroyed = true;
    }
}
