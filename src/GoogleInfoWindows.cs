/*
 * Shows a message window when the user account reports a sign-in failure. Each of the two failure
 * events has its own localized word key. Its text is written into the shared text component, and
 * then the window controller is asked to show itself.
 */
using UnityEngine;

public class GoogleInfoWindows : MonoBehaviour {

    public WindowsController windowsController;
    public Texts texts;

    public MultiLanguageSupport.WordKey autheticationFailed;
    public MultiLanguageSupport.WordKey needOfRestartAppToLogin;

    void Start()
    {
        UserAccount.Instance().AddListener(UserAccount.ListenerEvent.AUTHETICATION_FAILED_APP_PHOTO_BUG, OnNeedOfRestartAppToLogin);
        UserAccount.Instance().AddListener(UserAccount.ListenerEvent.AUTHETICATION_FAILED_GOOGLE, OnAutheticatonFailed);
    }

    public void OnAutheticatonFailed()
    {
        Show(autheticationFailed);
    }

    public void OnNeedOfRestartAppToLogin()
    {
        Show(needOfRestartAppToLogin);
    }

    void Show(MultiLanguageSupport.WordKey wordKey)
    {
        texts.Text = MultiLanguageSupport.Instance().GetWord(wordKey);
        windowsController.TryShow();
    }
}
