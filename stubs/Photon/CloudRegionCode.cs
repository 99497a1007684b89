// Stand-in for Photon: CloudRegionCode (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum CloudRegionCode
{
    asia,
    au,
    eu,
    jp,
    none,
    us,
}
