// Stand-in for UnityEngine: PropertyAttribute (base of the inspector attributes).
namespace UnityEngine
{
    public class PropertyAttribute : System.Attribute
    {
    }
}
