// Stand-in for Unity's Mathf: only what src/ uses.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        // As in Unity, halves round to the even number.
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }
    }
}
