// Stand-in for Unity's asset types (Sprite, Texture2D, AudioClip, ScriptableObject): blank, with a name.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class AudioClip : Object { }

    public class ScriptableObject : Object { }
}
