// Stand-in for UnityEngine: ParticleSystem (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool IsAlive() { throw new System.NotImplementedException(); }
        public void Play() { throw new System.NotImplementedException(); }
    }
}
