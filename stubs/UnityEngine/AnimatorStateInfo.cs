// Stand-in for UnityEngine: AnimatorStateInfo (state name and normalized time).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string name;
        public AnimatorStateInfo(string name, float normalizedTime) { this.name = name; this.normalizedTime = normalizedTime; }
        public float normalizedTime { get; }
        public bool IsName(string name) => this.name == name;
    }
}
