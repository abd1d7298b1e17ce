// Stand-in for Unity's UnityEngine.UI; not Unity's code. Nothing is drawn: each holds what the scripts set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public int fontSize;
    }

    public class Image : Component { public Color color = new Color(1, 1, 1); }

    public class Button : Component { public bool interactable = true; }

    public class Slider : Component { public float value; }
}
