/*
 * Switches between a login menu and a signed-in menu based on the platform's local-user
 * authentication state, once at Start and again on each sign event from the user account.
 */
using UnityEngine;

public class GoogleMenu : MonoBehaviour
{
    public GameObject menuLogin;
    public GameObject menuLogged;

    void Start()
    {
        UserAccount.Instance().AddListener(UserAccount.ListenerEvent.SIGNEVENT, Configure);
        Configure();
    }

    public void Configure()
    {
        Debug.Log("User authenticated: " + Social.localUser.authenticated);
        bool authenticated = Social.localUser.authenticated;
        menuLogin.SetActive(!authenticated);
        menuLogged.SetActive(authenticated);
    }
}
