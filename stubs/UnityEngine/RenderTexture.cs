// Stand-in for UnityEngine: RenderTexture (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { }
        public int antiAliasing { get; set; }
        public bool Create() { throw new System.NotImplementedException(); }
        public void Release() { throw new System.NotImplementedException(); }
    }
}
