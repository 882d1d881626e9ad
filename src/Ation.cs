/*
 * Holds either a parameterless action or a one-argument action with its stored argument; Execute
 * runs whichever is non-null.
 */
using UnityEngine;
using System;

public class Ation
{
	public Action action;
	public Action<object> actionArg;
	
	public object arg;
	
	public Ation(Action action){
		this.action = action;
	}
	
	public Ation(Action<object> actionArg, object arg){
		this.actionArg = actionArg;
		this.arg = arg;
	}
	
	public void Execute(){
		if(action != null){
			action();
		}
		
		if(actionArg != null){
			actionArg(arg);
		}
	}

}
