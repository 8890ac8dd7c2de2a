// Stand-in for Unity's UI components: they keep what the code sets; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Color colorValue = new Color(1f, 1f, 1f, 1f);

        public Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }
    }

    public class Image : Graphic
    {
        Sprite spriteValue;

        public Sprite sprite
        {
            get { return spriteValue; }
            set { spriteValue = value; }
        }

        /// <summary>Sizes the rect to the sprite's pixels in Unity; nothing is laid out here.</summary>
        public void SetNativeSize() { }
    }

    public struct Navigation
    {
        /// <summary>
        /// Only two of Unity's modes; a new Selectable's navigation starts at value 0, not Unity's
        /// Automatic.
        /// </summary>
        public enum Mode
        {
            Horizontal = 1,
            Explicit = 4
        }

        Mode modeValue;
        Selectable left;
        Selectable right;

        public Mode mode
        {
            get { return modeValue; }
            set { modeValue = value; }
        }

        public Selectable selectOnLeft
        {
            get { return left; }
            set { left = value; }
        }

        public Selectable selectOnRight
        {
            get { return right; }
            set { right = value; }
        }
    }

    public class Selectable : Behaviour
    {
        bool interactableValue = true;
        Navigation navigationValue;

        public bool interactable
        {
            get { return interactableValue; }
            set { interactableValue = value; }
        }

        public Navigation navigation
        {
            get { return navigationValue; }
            set { navigationValue = value; }
        }
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        bool isOnValue;

        /// <summary>
        /// Setting isOn raises no onValueChanged here, unlike Unity's Toggle.
        /// </summary>
        public bool isOn
        {
            get { return isOnValue; }
            set { isOnValue = value; }
        }
    }

    public class Slider : Selectable { }

    public class GraphicRaycaster : Behaviour { }
}
