// Stand-in for UnityEngine: Coroutine (a running IEnumerator of a MonoBehaviour, with nested ones on a stack).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly List<IEnumerator> stack = new List<IEnumerator>();
        internal bool done, endOfFrame;
        internal float until;
        internal int frame;
        internal Coroutine waitFor;

        internal bool Due(bool endOfFramePass) => !done && (endOfFramePass ? endOfFrame
            : !endOfFrame && (waitFor != null ? waitFor.done : frame < Time.frameCount && Time.time >= until));
        internal void Stop()
        {
            done = true;
            owner.routines.Remove(this);
        }
    }
}
