// Stand-in for UnityEngine: RigidbodyConstraints (flags honoured by Physics.Step).
namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
    }
}
