// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image, Slider and Button. Nothing is
// drawn; the start shows their values. A Button's onClick is what a tap calls, bound by the scene.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }
}
