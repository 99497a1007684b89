// Stand-in for tk2d: tk2dTextMesh (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public Color color { get; set; }
    public tk2dFontData font { get; set; }
    public string text { get; set; }
    public void Commit() { throw new System.NotImplementedException(); }
}
