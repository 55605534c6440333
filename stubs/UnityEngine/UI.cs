// Stand-in for Unity's UI module (UnityEngine.UI, not Unity itself): the state of the widgets the
// scripts set. Nothing is drawn; the host shows these values.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1f;

        /// <summary>Kept between 0 and 1, as the engine does.</summary>
        public float fillAmount { get { return fill; } set { fill = System.Math.Max(0f, System.Math.Min(1f, value)); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }
}
