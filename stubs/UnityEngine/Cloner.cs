// Stand-in for the Unity engine's Instantiate: clones a whole hierarchy, copies each component's
// serialized fields as Unity does and points references into the original at their clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	static class Cloner
	{
		internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Tuple<Component, Component>> pairs = new List<Tuple<Component, Component>>();
			bool wasBuilding = Player.buildingPrefab;
			Player.buildingPrefab = false;
			GameObject clone;
			try
			{
				clone = CloneTree(source, null, map, pairs);
			}
			finally
			{
				Player.buildingPrefab = wasBuilding;
			}
			clone.name = source.name + "(Clone)";
			foreach (Tuple<Component, Component> pair in pairs)
				CopyFields(pair.Item1, pair.Item2, map);
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			Player.AwakeAll(pairs.Select(p => p.Item2));
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Tuple<Component, Component>> pairs)
		{
			GameObject go = new GameObject(source.name);
			go.isPrefab = false;
			go.tag = source.tag;
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) go.transform.SetParentLocal(parent);
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed).ToList())
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
				pairs.Add(Tuple.Create(c, copy));
			}
			foreach (Transform child in source.transform.children.ToList())
				CloneTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Behaviour b = from as Behaviour;
			if (b != null) ((Behaviour)to).enabled = b.enabled;
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); !engineBases.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engineType ? !f.IsInitOnly : IsSerialized(f))
						f.SetValue(to, Copy(f.GetValue(from), map));
		}

		/// <summary>Unity serializes public fields of the types it can store.</summary>
		static bool IsSerialized(FieldInfo f)
		{
			// Only public fields count here. Unity also serializes private fields marked
			// [SerializeField], and this stub does not copy those.
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized || !f.IsPublic) return false;
			return IsSerializable(f.FieldType);
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
			return IsDataClass(t);
		}

		static bool IsDataClass(Type t)
		{
			return t.IsSerializable && !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t)
				&& !t.Assembly.GetName().Name.StartsWith("System") && t.Assembly != typeof(object).Assembly;
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			// A null stays null in the clone here. Unity's serializer does not keep null for such
			// fields: it gives the clone an empty array or list, or a new instance of a
			// serializable data class.
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) list.Add(Copy(item, map));
				return list;
			}
			if (!t.IsValueType && IsDataClass(t))
			{
				object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true)
					: RuntimeHelpers.GetUninitializedObject(t);
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (IsSerialized(f))
							f.SetValue(copy, Copy(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
	}
}
