/*
 * Sets the background sprite from one of two lists, chosen by whether this is a boss level,
 * picking the entry whose flag matches whether the level was won.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelWorldBack : MonoBehaviour
{

    public List<BoolSprite> backSpritesBoss;
    public List<BoolSprite> backSpritesNormal;
    public SpriteRenderer spriteRenderer;

    public void Configure(bool bossLevel, bool winned)
    {
        List<BoolSprite> list = bossLevel ? backSpritesBoss : backSpritesNormal;
        spriteRenderer.sprite = BoolSprite.GetBoolSpriteByBoolean(winned, list).sprite;
    }
}
