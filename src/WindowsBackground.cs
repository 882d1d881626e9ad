using UnityEngine;

/// <summary>
/// Shared popup backdrop that animates with windows and blocks clicks while one is shown.
/// </summary>
public class WindowsBackground : MonoBehaviour
{
    public Animator animator;
    public Button button;
    public new Collider collider;

    public static WindowsBackground windowsBackground;

    void Start()
    {
        // The collider starts disabled and is enabled only by Change with enabled set to true.
        collider.enabled = false;
    }

    public void ConfigureClick(GameObject go, string scriptControllerName)
    {
        button.gameObjectName = go.name;
        button.scriptControllerName = scriptControllerName;
        // Start runs directly after the target names are set, so the button uses the window that
        // configured it most recently.
        button.Start();
    }

    public void Change(string trigger, bool enabled)
    {
        if (animator)
        {
            animator.SetTrigger(trigger);
        }
        if (collider)
        {
            collider.enabled = enabled;
        }
    }

    public void Hide()
    {
    }

    public static WindowsBackground Instance()
    {
        return windowsBackground;
    }

    void Awake()
    {
        // The first instance to wake becomes the shared one. Any later copy destroys its own
        // GameObject.
        if (windowsBackground == null)
        {
            windowsBackground = this;
        }
        else if (windowsBackground != this)
        {
            Destroy(gameObject);
        }
    }
}
