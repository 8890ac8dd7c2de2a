// Stand-in for Unity's YieldInstruction, WaitForSeconds and WaitForEndOfFrame: plain values that
// the coroutine runner reads.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        // Game time to wait, read by the coroutine runner.
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
