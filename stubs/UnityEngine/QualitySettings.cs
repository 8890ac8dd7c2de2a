// Stand-in for Unity's QualitySettings: only what src/ uses; the value is only kept.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
