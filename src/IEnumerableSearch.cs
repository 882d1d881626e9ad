using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class IEnumerableSearch
{
	//Пишем специальный метод, который принимает у*вумерабле и искомый параметр
	//далее для каждого предмета получаем property field используя рефлексию
	//затем сравниваем значение поля и искомое значение
	//если находим, то возвращаем предмет
	//если не находим, возвращаем null
	public static T GetObjectByFieldValue<T>(object searchBy, IEnumerable<T> enumearable, string propValue) where T : class
	{
		foreach (T t in enumearable)
		{
			object fieldValue = GetFieldValue(t, propValue);
			// Equals follows the field type's own equality, so a boxed int field never matches a
			// long searchBy. Items and their field values must be non-null.
			if (fieldValue.Equals(searchBy))
				return t;
		}
		
		return null;
	}

	public static object GetFieldValue(object src, string fieldName)
	{
		System.Type type = src.GetType();
		// GetField finds only public fields of the item's runtime type.
		FieldInfo fieldInfo = type.GetField(fieldName);
		return fieldInfo.GetValue(src);
	}

	/// <summary>
	/// Walks the whole sequence once, so each call costs the full length.
	/// </summary>
	public static int GetCountOfIEnumerable<T>(IEnumerable<T> enumearable)
	{
		int i = 0;
		foreach (var t in enumearable)
		{
			i++;
		}

		return i;
	}
}
