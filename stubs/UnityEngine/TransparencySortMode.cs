// Stand-in for UnityEngine: TransparencySortMode.
namespace UnityEngine
{
    public enum TransparencySortMode
    {
        Orthographic,
    }
}
