// Stand-in for Unity's Application: only what src/ uses. persistentDataPath is a folder the host
// may set; it defaults to ./save under the current directory and is created when asked for.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = Path.GetFullPath(value); }
        }

        // Only kept: the host runs its own frames.
        public static int targetFrameRate { get; set; } = -1;
    }
}
