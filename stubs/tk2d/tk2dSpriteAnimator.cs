// Stand-in for 2D Toolkit: tk2dSpriteAnimator, plays clips of its library and tells when a one-shot clip has played.
using System;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimation Library;
    public int DefaultClipId;
    public bool playAutomatically;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    float clipTime;

    public tk2dSpriteAnimationClip CurrentClip { get; private set; }
    public bool IsPlaying { get; private set; }

    public tk2dSpriteAnimationClip GetClipById(int id) { return Library.clips[id]; }

    public void Play(string name) { Play(Array.Find(Library.clips, c => c.name == name)); }

    public void Play(tk2dSpriteAnimationClip clip)
    {
        CurrentClip = clip;
        IsPlaying = true;
        clipTime = 0;
    }

    void Start()
    {
        if (playAutomatically) Play(GetClipById(DefaultClipId));
    }

    /// <summary>
    /// Shows no frames: a looping clip never finishes, and a one-shot clip finishes after
    /// frameCount / fps seconds, unlike 2D Toolkit, which steps through the sprite frames.
    /// </summary>
    void Update()
    {
        if (!IsPlaying || CurrentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop) return;
        clipTime += Time.deltaTime;
        if (clipTime < CurrentClip.frameCount / CurrentClip.fps) return;
        IsPlaying = false;
        if (AnimationCompleted != null) AnimationCompleted(this, CurrentClip);
    }
}
