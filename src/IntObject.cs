using System;

/// <summary>
/// A setting: the int key of a GlobalConfiguration.ConfigurationType and its value.
/// </summary>
[Serializable]
public class IntObject {
	public int key;
	public object value;

	public IntObject(int key, object value) {
		this.key = key;
		this.value = value;
	}
}
