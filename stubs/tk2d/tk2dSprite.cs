// Stand-in for 2D Toolkit: tk2dSprite.
public class tk2dSprite : tk2dBaseSprite
{
}
