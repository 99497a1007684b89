// Stand-in for UnityEngine: Animator (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { throw new System.NotImplementedException(); }
        public void Play(string stateName) { throw new System.NotImplementedException(); }
    }
}
