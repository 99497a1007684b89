// Stand-in for UnityEngine: Light (holds its settings).
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public LightShadows shadows { get; set; }
    }
}
