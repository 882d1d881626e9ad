/*
 * Controls one message bubble that shows text and, optionally, a bonus tool icon with a quantity.
 * It plays its appearance through Animator triggers and bool parameters. ShowBallonMessage fills
 * and shows the bubble. HideBallon and End take it away, and End also destroys the object one
 * second later. JumpIcon detaches the icon so it can fly off on its own, so GetIcon must be called
 * before JumpIcon clears the reference.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ballon : MonoBehaviour
{
   #region GameObject
    public List<BoolVector3> vectors;
    public BonusTool bonusTool;
    public BonusToolSprite bonusToolSprite;

    public TextMesh textMesh;
    public Animator animator;
    #endregion

    #region Getter and Settes

    public string Text
    {
        set
        {
            textMesh.text = value;
        }
    }
    #endregion

    #region Public Methods

    public void End(float time)
    {
        // Invoke looks the method up by name, so after time seconds it runs the parameterless End
        // overload.
        Invoke("End", time);
    }

    public void End()
    {
        animator.SetBool("End", true);
        // The one-second delay lets the End animation play before the object is removed.
        GameObject.Destroy(gameObject, 1.0f);
    }

    public void ShowBallonMessage(string text, BonusTool.BonusToolType type, bool showBonusTool, int quantity)
        {
            Text = text;
            // The text position is chosen from vectors using the negated flag, so the text sits
            // differently depending on whether the icon is shown.
            textMesh.transform.localPosition = BoolVector3.GetBoolVector3ByBoolean(!showBonusTool, vectors).vector3;
            // The icon is configured and shown only when a bonus tool is assigned; the text and
            // animation run either way.
            if (bonusTool)
            {
                bonusTool.Configure(quantity);
                bonusToolSprite.Configure(type);
                bonusTool.Show = showBonusTool;
            }
            animator.SetTrigger("show");
        }

    public void JumpIcon()
    {
        bonusTool.gameObject.transform.parent = null;
        bonusTool.gameObject.GetComponent<JumpToPosition>().Enable();
        bonusTool = null;
    }

    public void HideBallon()
    {
        animator.SetTrigger("hide");
    }

    public bool IsShowed()
    {
        // Checks only the base layer (index 0) of the Animator.
        return animator.GetCurrentAnimatorStateInfo(0).IsName("BallonCreation");
    }

    public bool IsHided()
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName("Hide");
    }

    public GameObject GetIcon()
    {
        return bonusTool.gameObject;
    }
    #endregion
}
