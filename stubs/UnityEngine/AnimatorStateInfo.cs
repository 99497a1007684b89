// Stand-in for UnityEngine: AnimatorStateInfo (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; set; }
        public bool IsName(string name) { throw new System.NotImplementedException(); }
    }
}
