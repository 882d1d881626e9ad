/*
 * Shows a randomly chosen tip on start and again whenever the next-tip action arrives: its sprite,
 * a matching background sprite, and its text translated through the language support.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameTips : MonoBehaviour, IController, Interface
{
    public SpriteRenderer spriteRenderer;
    public SpriteRenderer spriteRendererBack;
    public Texts texts;
    public List<SpriteWordKey> tips;
    public List<Sprite> spritesBack;

    private void
    Start()
    {
        UpdateGO();
    }

    private void
    UpdateGO()
    {
        // Integer Range excludes the upper bound, so index runs from 0 to Count-1. spritesBack
        // uses the same index, so it needs at least as many sprites as tips.
        int index = UnityEngine.Random.Range(0, tips.Count);
        SpriteWordKey tip = tips[index];
        spriteRendererBack.sprite = spritesBack[index];
        spriteRenderer.sprite = tip.sprite;
        texts.Text = MultiLanguageSupport.Instance().GetWord(tip.wordKey);
    }

    public virtual bool
    DoAction(ActionType action, object arg)
    {
        switch (action) {
            case ActionType.MAIN_SCENE_NEXT_TIP:
                // The new pick may repeat the current tip.
                UpdateGO();
                return true;
        }
        // Any other action is reported as unhandled.
        return false;
    }
}
