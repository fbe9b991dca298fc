// Stand-in for the Unity engine's AudioSource, AudioListener and AudioClip. No sound is output:
// a source only keeps whether it plays, whether it is muted and whether it ignores the listeners'
// shared volume.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }

        public bool ignoreListenerVolume { get; set; }

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void Pause() => isPlaying = false;

        /// <summary>A one-shot counts as playing, as nothing ends it here.</summary>
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }
}
