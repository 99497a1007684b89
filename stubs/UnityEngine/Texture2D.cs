// Stand-in for UnityEngine: Texture2D (an image; no pixels here).
namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
    }
}
