// Stand-in for 2D Toolkit: tk2dSpriteAnimation, a library of animation clips.
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour
{
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}
