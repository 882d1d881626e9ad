/*
 * Shows one star next to a level marker. Winned switches between the won and not-won sprites, Show
 * hides or reveals the star, and DoEffect plays the optional animation trigger and sound.
 */
using UnityEngine;

public class LevelWorldStar : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Animator animator;
    public AudioSource audioSource;
    public Sprite winnedStarSprite;
    public Sprite notWinnedStarSprite;
    public bool Winned
    {
        set
        {
            spriteRenderer.sprite = value ? winnedStarSprite : notWinnedStarSprite;
        }
    }
    public void DoEffect()
    {
        // Both the animator and the audio source are optional, so each is checked before use.
        if (animator)
        {
            animator.SetTrigger("show");
        }
        if (audioSource)	
        {
            audioSource.Play();
        }
    }

    public void Show(bool show)
    {
        spriteRenderer.enabled = show;
    }
}
