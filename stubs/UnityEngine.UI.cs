// Stand-in for Unity's UI package (UnityEngine.UI): the widgets the game's scripts touch, as plain
// data holders; the player prints their texts and types into them.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;

        public FontStyle fontStyle { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;

        public ColorBlock colors { get; set; }
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// Setting isOn here only stores the value, while Unity's Toggle also notifies its
        /// ToggleGroup and invokes onValueChanged.
        /// </summary>
        public bool isOn { get; set; }
    }

    public class ToggleGroup : MonoBehaviour
    {
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = string.Empty;
    }

    public class ScrollRect : MonoBehaviour
    {
        public Vector2 normalizedPosition { get; set; }
    }
}
