// Stand-in for UnityEngine: Renderer (holds its material and visibility).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
    }
}
