// Stand-in for 2D Toolkit: tk2dSpriteDefinition, one sprite of a collection.
public class tk2dSpriteDefinition
{
    public string name;
}
