// Stand-in for UnityEngine: ExecuteInEditMode (editor only; no effect here).
namespace UnityEngine
{
    public sealed class ExecuteInEditMode : System.Attribute
    {
    }
}
