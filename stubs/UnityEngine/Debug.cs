// Stand-in for Unity's Debug: only what src/ and the engine stand-in use; messages go to standard
// output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            StandIn.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            StandIn.WriteLine(message == null ? "Null" : message.ToString());
        }
    }
}
