// Stand-in for the Unity engine: the UI components the scripts set (no layout, no drawing).
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
