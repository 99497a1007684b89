// Stand-in for Photon: Extensions (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Extensions
{
    public static bool AlmostEquals(this Quaternion target, Quaternion second, float maxAngle) { throw new System.NotImplementedException(); }
}
