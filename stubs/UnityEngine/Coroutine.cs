// Stand-in for UnityEngine: Coroutine (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine
    {
    }
}
