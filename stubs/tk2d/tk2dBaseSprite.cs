// Stand-in for 2D Toolkit: tk2dBaseSprite, a sprite showing one named sprite of its collection.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public int spriteId;

    public tk2dSpriteDefinition CurrentSprite { get { return Collection.spriteDefinitions[spriteId]; } }
    public Color color { get; set; } = Color.white;

    public bool SetSprite(string spriteName)
    {
        spriteId = Collection.GetSpriteIdByName(spriteName);
        return true;
    }

    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}
