// Stand-in for Unity's UI package (UnityEngine.UI): the widgets hold the values the scripts set and read, and draw nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour { }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class RawImage : Behaviour { }

    public class Image : Behaviour
    {
        public float fillAmount;
    }
}
