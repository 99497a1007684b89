// Stand-in for UnityEngine: Transform (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        public int childCount { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Vector3 forward { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; }
        public Transform parent { get; set; }
        public Vector3 position { get; set; }
        public Vector3 right { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 up { get; set; }
        public Transform GetChild(int index) { throw new System.NotImplementedException(); }
        public Vector3 InverseTransformPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public void LookAt(Vector3 worldPosition) { throw new System.NotImplementedException(); }
        public void Rotate(Vector3 eulerAngles) { throw new System.NotImplementedException(); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { throw new System.NotImplementedException(); }
        public Vector3 TransformPoint(Vector3 position) { throw new System.NotImplementedException(); }
        public void Translate(Vector3 translation) { throw new System.NotImplementedException(); }
        public void Translate(float x, float y, float z) { throw new System.NotImplementedException(); }
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
    }
}
