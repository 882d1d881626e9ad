/*
 * A controller runs an action with an untyped argument and returns a bool.
 */
using UnityEngine;

public interface IController : Interface
{

    bool DoAction(ActionType action, System.Object arg);

}
