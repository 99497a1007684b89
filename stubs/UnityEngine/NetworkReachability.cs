// Stand-in for UnityEngine: NetworkReachability (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
    }
}
