// Stand-in for tk2d: tk2dSpriteAnimation (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour
{
}
