// Stand-in for the Unity engine's UI components: only the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Color color;
        public Sprite overrideSprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }
}
