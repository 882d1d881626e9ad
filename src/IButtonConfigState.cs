/*
 * A button state pairs a sprite with an action and an untyped value.
 */
using UnityEngine;

public interface IButtonConfigState 
{
    Sprite Sprite { get; }

    ActionType Action { get; }

    object ObjectValue { get; }
}
