/*
 * Shows ads through AdsController, either from a button handler or from DoAction, and plays the
 * thank-you sound only when the ad was watched to the end.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class HelpDevelopers : MonoBehaviour, IController
{

    public AudioSource audioSourceThanks;

    public void OnHelpDevelopersSeeAdd()
    {
        AdsController.Instance().ShowAd(false, onAddFinished);
    }

    public void onAddFinished(UnityEngine.Advertisements.ShowResult showResult)
    {
        if (showResult.Equals(UnityEngine.Advertisements.ShowResult.Finished))
        {
            audioSourceThanks.Play();
        }
    }

    /// <summary>
    /// Handles only the two ad actions and returns true for them; any other action returns false,
    /// and arg is never read.
    /// </summary>
    public virtual bool DoAction(ActionType action, System.Object arg)
    {
        switch (action)
        {
            case ActionType.SHOW_AD_ALLOW_SKIPPING:
                AdsController.Instance().ShowAd(true, onAddFinished);
                return true;

            case ActionType.SHOW_AD_NOT_ALLOW_SKIPPING:
                AdsController.Instance().ShowAd(false, onAddFinished);
                return true;

            default:
                break;
        }

        return false;
    }

}
