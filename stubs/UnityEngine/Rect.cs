// Stand-in for UnityEngine: Rect (x, y = top-left in GUI space).
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Rect, this stub has no Contains, Overlaps, center, size or position.
    /// </summary>
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;
        public Rect() { }
        public Rect(float left, float top, float width, float height) { x = left; y = top; this.width = width; this.height = height; }
        public float xMin { get => x; set { width += x - value; x = value; } }
        public float yMin { get => y; set { height += y - value; y = value; } }
        public float xMax { get => x + width; set => width = value - x; }
        public float yMax { get => y + height; set => height = value - y; }
        public static bool operator ==(Rect lhs, Rect rhs) => lhs.x == rhs.x && lhs.y == rhs.y && lhs.width == rhs.width && lhs.height == rhs.height;
        public static bool operator !=(Rect lhs, Rect rhs) => !(lhs == rhs);
        public override bool Equals(object o) => o is Rect r && this == r;
        public override int GetHashCode() => System.HashCode.Combine(x, y, width, height);
    }
}
