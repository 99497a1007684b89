// Stand-in for UnityEngine: RenderTexture (a camera target of a given size; nothing is drawn).
namespace UnityEngine
{
    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width; this.height = height; this.depth = depth; this.format = format;
        }
        public int width { get; set; }
        public int height { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        bool created;
        public bool Create() => created = true;
        public void Release() => created = false;
    }
}
