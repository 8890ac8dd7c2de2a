// Stand-in for Unity's Screen and Resolution: nothing is drawn; a mode change is only recorded.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        // The modes a usual monitor offers, smallest first as Unity lists them.
        private static readonly Resolution[] modes =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1366, height = 768 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 }
        };

        public static bool fullScreen { get; set; } = true;

        // In pixels; the engine stand-in's Camera reads them.
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        public static Resolution[] resolutions
        {
            get { return (Resolution[])modes.Clone(); }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
