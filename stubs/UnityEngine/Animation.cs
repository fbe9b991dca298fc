// Stand-in for the Unity engine's Animation and Animator. Nothing is animated: an Animation keeps
// the clip it was told to play; an Animator's state machine is not run.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        string clip;

        public bool isPlaying { get; private set; }

        /// <summary>Plays the default clip.</summary>
        public void Play() => isPlaying = true;

        public void Play(string animation)
        {
            clip = animation;
            Play();
        }

        public void CrossFade(string animation, float fadeLength) => Play(animation);

        public bool IsPlaying(string name) => isPlaying && clip == name;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
        }
    }
}
