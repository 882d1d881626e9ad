using System;
using UnityEngine;
using Fbscores.interfaces;

public interface IConstraint : Interface
{
    /// <summary>
    /// Each warning passes a bool to the registered callback.
    /// </summary>
    void AddListenerOnConstraintWarning(Action<bool> onConstraintWarning);

}
