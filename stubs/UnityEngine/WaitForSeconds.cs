// Stand-in for UnityEngine: WaitForSeconds (a coroutine resumes after that much scaled time).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
