// Stand-in for the Unity engine's Time and WaitForSeconds. Engine.Step sets deltaTime; a
// WaitForSeconds counts scaled time, so at timeScale 0 it never ends.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
