// Stand-in for UnityEngine: RenderTextureFormat.
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32,
    }
}
