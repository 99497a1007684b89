// Stand-in for tk2d: tk2dUIItem (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event System.Action OnClick;
    public event System.Action OnDown;
    public event System.Action OnUp;
}
