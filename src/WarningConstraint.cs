/*
 * Plays or hides the warning animation by setting the "showed" flag each time the constraint
 * signals a warning change.
 */
using UnityEngine;

public class WarningConstraint : MonoBehaviour
{
    public Constraint constraint;
    public Animator animator;

    private void Start()
    {
        constraint.AddListenerOnConstraintWarning(Show);
    }

    public void Show(bool show)
    {
        animator.SetBool("showed", show);
    }
}
