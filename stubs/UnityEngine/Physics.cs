// Stand-in for UnityEngine: Physics (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) { throw new System.NotImplementedException(); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { throw new System.NotImplementedException(); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { throw new System.NotImplementedException(); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { throw new System.NotImplementedException(); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { throw new System.NotImplementedException(); }
    }
}
