// Stand-in for Unity's UI module (UnityEngine.UI, not Unity itself): the state of the widgets the
// scripts set. Nothing is drawn; the host shows these values.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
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
