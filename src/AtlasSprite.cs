using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// Sprites of one SpriteAtlas under Resources.
/// </summary>
public class AtlasSprite
{
    SpriteAtlas spriteAtlas;

    public AtlasSprite(string path)
    {
        spriteAtlas = Resources.Load<SpriteAtlas>(path);
    }

    public Sprite GetSprite(string spriteName)
    {
        return spriteAtlas.GetSprite(spriteName);
    }
}
