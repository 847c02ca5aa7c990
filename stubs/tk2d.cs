// Stand-in for 2D Toolkit's sprite and text mesh: a sprite shows one of the named definitions of
// its collection; a text mesh holds its text. Nothing is drawn.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSpriteCollectionData
{
    public tk2dSpriteDefinition[] spriteDefinitions;
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;

    public int spriteId;

    public tk2dSpriteDefinition CurrentSprite
    {
        get { return Collection.spriteDefinitions[spriteId]; }
    }

    public void SetSprite(string name)
    {
        spriteId = System.Array.FindIndex(Collection.spriteDefinitions, d => d.name == name);
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}
