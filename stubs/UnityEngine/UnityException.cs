// Stand-in for UnityEngine: UnityException (thrown on misuse, e.g. setting a tag that is not defined).
namespace UnityEngine
{
    public class UnityException : System.Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
