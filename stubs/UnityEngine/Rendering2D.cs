// Stand-in for Unity's SpriteRenderer: keeps what the code sets; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set { enabledValue = value; }
        }
    }

    /// <summary>
    /// Unity's SpriteRenderer also has flipY, drawMode and size; this one has none of them.
    /// </summary>
    public class SpriteRenderer : Renderer
    {
        Sprite spriteValue;
        Color colorValue = new Color(1f, 1f, 1f, 1f);
        bool flipXValue;

        public Sprite sprite
        {
            get { return spriteValue; }
            set { spriteValue = value; }
        }

        public Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }

        public bool flipX
        {
            get { return flipXValue; }
            set { flipXValue = value; }
        }
    }
}
