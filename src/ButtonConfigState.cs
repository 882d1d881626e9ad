/*
 * Serializable button states that pair a sprite and an action with a typed value, a bool or a
 * system language. ObjectValue boxes the typed Value so code holding only IButtonConfigState can
 * still read it.
 */
using UnityEngine;
using System;

[Serializable]
public abstract class ButtonConfigState<T>: IButtonConfigState{

	public Sprite sprite;
	public abstract T Value{get;}
	
	public ActionType action;

	public virtual Sprite Sprite{
		get{
			return sprite;
		}
	}

	public virtual ActionType Action{
		get{
			return action;
		}
	}
	
	public virtual object ObjectValue{
		get{
			return Value;
		}
	}
}

[Serializable]
public class ButtonConfigStateBool: ButtonConfigState<bool>{
	public bool boolean;
	
	public override bool Value{
		get{
			return boolean;
		}
	}
}

[Serializable]
public class ButtonConfigStateLanguage: ButtonConfigState<SystemLanguage>{
	public SystemLanguage langauge;
	
	public override SystemLanguage Value{
		get{
			return langauge;
		}
	}
}
