// Stand-in for 2D Toolkit: tk2dSpriteAnimationClip, a named clip of frameCount frames at fps.
public class tk2dSpriteAnimationClip
{
    public enum WrapMode { Loop, Once }

    public string name;
    public int frameCount = 1;
    public float fps = 30;
    public WrapMode wrapMode = WrapMode.Once;
}
