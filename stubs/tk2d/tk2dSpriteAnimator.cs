// Stand-in for tk2d: tk2dSpriteAnimator (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    public tk2dSpriteAnimationClip GetClipById(int id) { throw new System.NotImplementedException(); }
    public void Play(string name) { throw new System.NotImplementedException(); }
    public void Play(tk2dSpriteAnimationClip clip) { throw new System.NotImplementedException(); }
}
