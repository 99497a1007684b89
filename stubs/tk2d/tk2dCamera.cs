// Stand-in for tk2d: tk2dCamera (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    public Rect ScreenExtents { get; set; }
    public float GetSizeAtDistance(float distance) { throw new System.NotImplementedException(); }
}
