using System;

/// <summary>
/// Listeners kept in groups by key, run group by group.
/// </summary>
public interface IListenerGroupsTrigger<T> {
	void AddListener(T groupKey, Action listener);

	void TriggerListeners(T groupKey);

	void TriggerAllListeners();
}
