/*
 * Keeps lists of parameterless callbacks and runs them on demand, either grouped under a key or in
 * one flat list. Storage is created on the first AddListener call, so triggering before any
 * registration does nothing. Listeners run in registration order, and one added twice runs twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ListenersGroupsTrigger<T> : IListenerGroupsTrigger<T>
{
    public Dictionary<T, List<Action>> listeners;


	public void AddListener(T groupKey,Action listener)
    {
        if (listeners == null)
        {
            listeners = new Dictionary<T, List<Action>>();
        }

        if(!listeners.ContainsKey(groupKey))
        {
            listeners[groupKey] = new List<Action>();
        }

        listeners[groupKey].Add(listener);
    }

    public void TriggerListeners(T groupKey)
	{
		if (listeners != null && listeners.ContainsKey(groupKey))
        {
            foreach(var action in listeners[groupKey])
            {
                action.Invoke();
            }
        }
	}

    public void TriggerAllListeners()
    { 
        if (listeners == null)
        {
            return;
        }

        // Groups run in dictionary enumeration order, which is not guaranteed to follow the order
        // keys were added.
        foreach(var group in listeners)
        { 
           TriggerListeners(group.Key);    
        }
    }

}

public class ListenersTriggrer
{
    public List<Action> listeners;


    public void AddListener(Action listener)
    {
        if (listeners == null)
        {
            listeners = new List<Action>();
        }

        listeners.Add(listener);

    }

    public void TriggerListeners()
    {
		if (listeners == null)
		{
			return;
		}

		foreach (var action in listeners)
		{
			action.Invoke();
		}
	}
}
