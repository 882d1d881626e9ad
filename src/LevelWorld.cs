/*
 * Controls one level marker on the world map. Init stores the level's state and sets up the back,
 * top sprite, number text and stars. Mouse events give hover feedback and report clicks on
 * unlocked levels. Rail drives its movement with MoveToPosition, StopMovement and
 * DoStuckAnimation. Update then moves the marker along the Line one vertex index at a time toward
 * moveToPos, or plays a short bump toward stuckMoveTo and back. Every time it comes to rest, it
 * calls the callback given to Init.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class LevelWorld : MonoBehaviour
{
    public Animator animator;
    public ParticleSystem ps;
    public SpriteRenderer spriteRenderer;
    public AudioSource audioSource;
    public Texts texts;
    public LevelWorldBack levelWorldBack;
    public List<LevelWorldStar> stars;

    public Line line;

    public List<BoolSprite> topSprites;

    public float AHover;
    public Color enabledLNColor;
    public Color disabledLNColor;
    
    public float translationSpeed;

    private bool locked;
    private Level level;
    private int levelNumber;
    private int starsWinned;
    private bool winned;
    private bool boss;
    /// <summary>
    /// Line index where the marker currently sits, updated as each vertex is reached.
    /// </summary>
    private int atualPos;
    /// <summary>
    /// Line index where the marker should come to rest.
    /// </summary>
    private int moveToPos;
    /// <summary>
    /// Receives this marker's level when it is clicked; called only when the level is unlocked and
    /// the pointer is still over it.
    /// </summary>
    private Action<Level> OnClick;
    /// <summary>
    /// Runs each time the marker returns to the STOPPED state; it may be null.
    /// </summary>
    private Action OnStopingMoving;
    /// <summary>
    /// True while the pointer is over the collider, so pressing, dragging off and releasing does
    /// not count as a click.
    /// </summary>
    private bool enter = false;
    private MovingState movingState;
    public float angle;
    /// <summary>
    /// Line index the stuck bump heads for.
    /// </summary>
    private int stuckMoveTo;
    
    public int AtualPos
    {
        get { return atualPos; }
    }

    public int MoveToPos
    {
        get { return moveToPos; }
    }

    /// <summary>
    /// Must run before the marker can move. It sets moveToPos equal to atualPos, so the marker
    /// stays put until MoveToPosition gives it a different target.
    /// </summary>
    public void Init(bool locked, int levelNumber, Action<Level> OnClick, Level level, int atualPos,
                        Line line, Action OnStopingMoving, int starsWinned, bool boss, bool winned)
    {
        this.locked = locked;
        this.levelNumber = levelNumber;
        this.OnClick = OnClick;
        this.level = level;
        this.atualPos = atualPos;
        moveToPos = atualPos;
        this.line = line;
        this.OnStopingMoving = OnStopingMoving;
        movingState = MovingState.STOPPED;
        this.starsWinned = starsWinned;
        this.boss = boss;
        this.winned = winned;

        UpdateGameObjects();
    }

    private void UpdateGameObjects()
    {
        levelWorldBack.Configure(boss, winned);
        spriteRenderer.sprite = BoolSprite.GetBoolSpriteByBoolean(winned, topSprites).sprite;
        texts.Text = levelNumber.ToString();
        texts.Color = locked ? disabledLNColor : enabledLNColor;
        // Locked levels hide every star. Otherwise the first starsWinned stars show as won: with
        // starsWinned 2 and three stars, indices 0 and 1 show as won and index 2 does not. Null
        // entries are skipped.
        for (int i = 0; i < stars.Count; i++)
        {
            if (stars[i] != null)
            {
                if (locked)
                {
                    stars[i].Show(false);
                }
                else
                {
                    stars[i].Winned = (i < starsWinned);
                }
            }

        }
    }

    private void OnMouseUp()
    {
        if (!locked && OnClick != null && enter)
        {
            PlaySound();
            OnClick(level);
        }
    }

    private void OnMouseEnter()
    {
        enter = true;
        if (!locked)
        {
            Color color = spriteRenderer.color;
            // Uses the AHover transparency while hovered; OnMouseExit restores full opacity.
            color.a = AHover;
            spriteRenderer.color = color;
            animator.SetBool("hover", true);
        }
    }

    private void OnMouseExit()
    {
        enter = false;
        if (!locked)
        {
            Color color = spriteRenderer.color;
            color.a = 1f;
            spriteRenderer.color = color;
            animator.SetBool("hover", false);
        }
    }
    /// <summary>
    /// MOVING steps one index at a time toward moveToPos. STUCK_GO heads for stuckMoveTo.
    /// STUCK_CAME heads back and ends in STOPPED.
    /// </summary>
    enum MovingState
    {
        STOPPED = 0,
        MOVING = 1,
        STUCK_GO = 2,
        STUCK_CAME = 3
    }

    void Update () {
        if(movingState ==  MovingState.MOVING)
        {
            // The next target is one index toward moveToPos. Example: from 4 toward 8 the marker
            // passes 5, 6 and 7, then stops at 8. Negative indices are allowed because
            // Line.GetPosition wraps them.
            Vector3 moveToNextPoint = line.GetPosition(atualPos + (atualPos > moveToPos ? -1 : 1));

            transform.localPosition = Vector3.MoveTowards(transform.localPosition, moveToNextPoint, translationSpeed * Time.deltaTime);
            // Exact equality works because MoveTowards lands exactly on the target.
            if (transform.localPosition.Equals(moveToNextPoint))
            {
                atualPos = atualPos + (atualPos > moveToPos ? -1 : 1);
                if (atualPos == moveToPos)
                {
                    ChangeToStopState();
                }
            }
        }
        else if(movingState == MovingState.STUCK_GO || movingState == MovingState.STUCK_CAME)
        {
            Vector3 moveToNextPoint = line.GetPosition(stuckMoveTo);
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, moveToNextPoint, translationSpeed * Time.deltaTime);
            if (transform.localPosition.Equals(moveToNextPoint))
            {
                // Arriving during STUCK_GO does nothing. The switch to STUCK_CAME comes from
                // MoveBack, which is scheduled by DoStuckAnimation.
                if (movingState == MovingState.STUCK_CAME)
                {
                    ChangeToStopState();
                }
            }
        }
    }

    /// <summary>
    /// Returns the same target that Update steers to, or Vector3.zero when the marker is stopped.
    /// </summary>
    private Vector3 NextPosition()
    {
        if (movingState == MovingState.MOVING)
        {
            return line.GetPosition(atualPos + (atualPos > moveToPos ? -1 : 1));
        }
        else if (movingState == MovingState.STUCK_GO || movingState == MovingState.STUCK_CAME)
        {
            return line.GetPosition(stuckMoveTo);
        }
        return Vector3.zero;
    }

    public void ChangeToStopState()
    {
        movingState = MovingState.STOPPED;
        if (OnStopingMoving != null)
        {
            OnStopingMoving();
        }
    }

    /// <summary>
    /// Only changes the target. The state stays MOVING, so Update carries on stepping toward the
    /// new index.
    /// </summary>
    public void StopMovement(int mvp)
    {
        moveToPos = mvp;
    }

    /// <summary>
    /// Does nothing when mvp equals the current target. Otherwise it starts moving.
    /// </summary>
    public void MoveToPosition(int mvp)
    {
        if (mvp != moveToPos)
        {
            moveToPos = mvp;
            movingState = MovingState.MOVING;
        }
    }

    /// <summary>
    /// Ignored unless the marker is stopped. After 0.04 seconds MoveBack turns the bump around.
    /// </summary>
    public void DoStuckAnimation(int stuckMoveTo)
    {
        if (movingState == MovingState.STOPPED)
        {
            this.stuckMoveTo = stuckMoveTo;
            movingState = MovingState.STUCK_GO;
            Invoke("MoveBack", 0.04f);
        }
    }

    public void MoveBack()
    {
        // A stopped marker sits at moveToPos, so heading there brings it back to its own slot.
        stuckMoveTo = moveToPos;
        movingState = MovingState.STUCK_CAME;
    }

    public bool IsStopped()
    {
        return movingState == MovingState.STOPPED;
    }

    public bool WillStopSoon()
    {
        // Example: moving from 6 toward 8 leaves 2 indices, which is under 3, so this returns
        // true.
        return movingState == MovingState.MOVING && Mathf.Abs(moveToPos - atualPos) < 3;
    }

    public bool IsMovingToRight()
    {
        // Right here means toward higher line indices.
        return movingState == MovingState.MOVING && moveToPos > atualPos;
    }

    private void PlaySound()
    {
        // The sound is optional; a marker without an AudioSource just plays nothing.
        if (audioSource != null)
        {
            audioSource.Play();
        }
    }
}
