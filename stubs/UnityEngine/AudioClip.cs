// Stand-in for UnityEngine: AudioClip (a named sound asset; no samples).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
