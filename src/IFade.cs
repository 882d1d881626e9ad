/*
 * A fade can be reset to either end, or run in or out with optional completion callbacks.
 */
using UnityEngine;

public interface IFade : Interface
{
    void ResetToOut();

    void ResetToIn();

    void FadeIn();

    void FadeIn(System.Action OnFadeInComplete);

    void FadeOut();

    void FadeOut(System.Action OnFadeOutComplete);
}
