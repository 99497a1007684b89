// Stand-in for tk2d: tk2dBaseSprite (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public tk2dSpriteDefinition CurrentSprite { get; set; }
    public Color color { get; set; }
    public bool SetSprite(string spriteName) { throw new System.NotImplementedException(); }
    public void SetSprite(int newSpriteId) { throw new System.NotImplementedException(); }
}
