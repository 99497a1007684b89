// Stand-in for UnityEngine: RequireComponent (AddComponent adds the required component first).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : System.Attribute
    {
        public readonly System.Type type;
        public RequireComponent(System.Type requiredComponent) { type = requiredComponent; }
    }
}
