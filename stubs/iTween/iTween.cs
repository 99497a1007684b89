// Stand-in for iTween: iTween (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static void MoveTo(GameObject target, Hashtable args) { throw new System.NotImplementedException(); }
    public static void ScaleTo(GameObject target, Hashtable args) { throw new System.NotImplementedException(); }
}
