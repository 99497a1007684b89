// Stand-in for UnityEngine: WaitForEndOfFrame (a coroutine resumes after OnGUI of this frame).
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
