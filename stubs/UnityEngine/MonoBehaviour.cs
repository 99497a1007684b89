// Stand-in for UnityEngine: MonoBehaviour (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public MonoBehaviour() { }
        public Coroutine StartCoroutine(IEnumerator routine) { throw new System.NotImplementedException(); }
    }
}
