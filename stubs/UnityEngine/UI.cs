// Stand-in for the Unity engine's UI components: Text, Image, Slider and Dropdown keep their
// values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Kept within 0 to 1.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = System.Math.Clamp(value, 0, 1);
        }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Dropdown : Behaviour
    {
        public int value { get; set; }
    }
}
