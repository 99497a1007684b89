// Stand-in for Photon: the PUN extension methods used by the game.
using UnityEngine;

public static class Extensions
{
    public static bool AlmostEquals(this Quaternion target, Quaternion second, float maxAngle) { return Quaternion.Angle(target, second) < maxAngle; }
}
