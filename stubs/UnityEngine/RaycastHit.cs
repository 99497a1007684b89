// Stand-in for UnityEngine: RaycastHit (filled by Physics.Raycast).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public RaycastHit() { }
        public Collider collider { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }
}
