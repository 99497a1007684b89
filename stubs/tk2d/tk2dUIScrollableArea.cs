// Stand-in for tk2d: tk2dUIScrollableArea (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float ContentLength { get; set; }
    public float VisibleAreaLength { get; set; }
    public void SetScrollPercentWithoutEvent(float newScrollPercent) { throw new System.NotImplementedException(); }
}
