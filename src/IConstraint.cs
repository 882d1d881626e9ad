/*
 * A constraint takes listeners that are called with a bool on a constraint warning.
 */
using System;
using UnityEngine;

public interface IConstraint : Interface
{
    void AddListenerOnConstraintWarning(Action<bool> onConstraintWarning);

}
