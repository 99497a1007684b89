// Stand-in for UnityEngine: PrimitiveType (GameObject.CreatePrimitive).
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Quad,
    }
}
