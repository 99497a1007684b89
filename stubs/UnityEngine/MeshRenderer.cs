// Stand-in for UnityEngine: MeshRenderer (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
