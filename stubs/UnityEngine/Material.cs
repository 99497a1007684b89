// Stand-in for UnityEngine: Material (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material(Shader shader) { }
        public Texture mainTexture { get; set; }
        public Shader shader { get; set; }
        public void SetTexture(string propertyName, Texture texture) { throw new System.NotImplementedException(); }
    }
}
