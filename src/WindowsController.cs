using UnityEngine;

/// <summary>
/// Drives a popup window through animator triggers and reads whether it is open back from the names
/// of the animator's layer 0 states. When enabled, it shares the single WindowsBackground, creating
/// one from the prefab if none exists yet, and mirrors each show and hide on it. DoAction maps the
/// window actions onto TryShow, TryHide, Exchange and Warning.
/// </summary>
public class WindowsController : MonoBehaviour, IController,  Interface
{
    public Animator animator;
    public AudioSource audioSource;
    public bool useBackground;
    public bool useBackgroundClickToHide;
    public GameObject backgroundPrefab;
    /// <summary>
    /// This inspector field hides the component's own gameObject. Its name is what the background
    /// click targets.
    /// </summary>
    public GameObject gameObject;
    public string scriptControllerName;
    private WindowsBackground wb;

    void Start()
    {
        if (backgroundPrefab && useBackground)
        {
            if (WindowsBackground.Instance() == null)
            {
                // The new background registers itself as the shared instance in Awake, so
                // Instance() below returns it. It sits one unit further along z than the window.
                GameObject backgroundInstance = (GameObject)Instantiate(backgroundPrefab, new Vector3(0, 0, 1 + this.transform.position.z), Quaternion.Euler(0, 0, 0));
            }

            wb = WindowsBackground.Instance();

            // Click-to-hide is configured only when a background is in use.
            if (useBackgroundClickToHide)
            {
                wb.ConfigureClick(gameObject, scriptControllerName);
            }
        }
    }

    void PlaySound()
    {
        if (audioSource != null)
        {
            audioSource.Play();
        }
    }

    void Change(string trigger, bool enabled)
    {
        // Without an animator, the background does not change and no sound plays.
        if (animator == null)
        {
            return;
        }

        animator.SetTrigger(trigger);
        if (wb)
        {
            // The background gets the same trigger, and its collider is enabled on show and
            // disabled on hide.
            wb.Change(trigger, enabled);
        }
        PlaySound();
    }

    void Hide()
    {
        Change("hide", false);
    }

    void Show()
    {
        Change("show", true);
    }

    public void TryShow()
    {
        if (IsHided())
        {
            Show();
        }
    }

    public void TryHide()
    {
        if (IsShowed())
        {
            Hide();
        }
    }

    public void Exchange()
    {
        // Any state not counted as shown, including unnamed transition states, leads to Show.
        if (IsShowed())
        {
            Hide();
        }
        else
        {
            Show();
        }
    }

    public void Warning()
    {
        if (animator)
        {
            // A warning plays only while the window is open.
            if (IsShowed())
            {
                animator.SetTrigger("warning");
            }
        }
    }

    public virtual bool DoAction(ActionType action, System.Object arg)
    {
        if (action == ActionType.WINDOWS_CLOSE)
        {
            TryHide();

            return true;
        }
        else if (action == ActionType.WINDOWS_SHOW)
        {
            TryShow();

            return true;
        }
        else if (action == ActionType.WINDOWS_SHOW_CLOSE)
        {
            Exchange();

            return true;
        }
        else if (action == ActionType.WINDOWS_WARNING)
        {
            Warning();

            return true;
        }

        return false;
    }

    public bool IsShowed()
    {
        // Only the Creation and Warning states count as shown, and only Destruction and Idle count
        // as hidden. In any other state, both checks are false and TryShow and TryHide do nothing.
        return animator.GetCurrentAnimatorStateInfo(0).IsName("Creation") || animator.GetCurrentAnimatorStateInfo(0).IsName("Warning");
    }

    public bool IsHided()
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName("Destruction") || animator.GetCurrentAnimatorStateInfo(0).IsName("Idle");
    }
}
