// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, behaviours and
// transforms, with Unity's null for destroyed objects. The frame loop that drives them is Player.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			return other == null || o != null ? this == o : false;
		}

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>At the end of the frame, or t seconds on (scaled time).</summary>
		public static void Destroy(Object obj, float t) { Player.Destroy(obj, t); }

		public static void Destroy(Object obj) { Player.Destroy(obj, 0f); }

		/// <summary>Root objects only, as in Unity (a child is left to its scene).</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null && go.transform.parent == null)
				go.keptOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Cloner.Instantiate(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Cloner.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		internal bool keptOnLoad;
		readonly Transform ownTransform;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			isPrefab = Player.buildingPrefab;
			ownTransform = new Transform();
			Attach(ownTransform);
			Player.AddObject(this);
		}

		public Transform transform { get { return ownTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Sends no OnEnable or OnDisable, unlike Unity. Turning an object on only awakes the
		/// behaviours in its active tree that were not yet awoken, and turning it off sends
		/// nothing.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			if (value && activeInHierarchy)
				Player.OnActivated(this);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			Player.AddComponent(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Player.OnComponentAdded(c);
			return c;
		}

		IEnumerable<Component> Live { get { return components.Where(c => !c.destroyed); } }

		public T GetComponent<T>() { return Live.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(Type type) { return Live.FirstOrDefault(type.IsInstanceOfType); }

		/// <summary>By class name, as Unity's GetComponent(string).</summary>
		public Component GetComponent(string type)
		{
			return Live.FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);
		}

		public T[] GetComponents<T>() { return Live.OfType<T>().ToArray(); }

		/// <summary>Depth first, this object first; active objects only.</summary>
		internal IEnumerable<GameObject> ActiveTree()
		{
			if (!activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in ownTransform.children.ToList())
				foreach (GameObject go in child.gameObject.ActiveTree())
					yield return go;
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public Component GetComponentInChildren(Type type)
		{
			return ActiveTree().SelectMany(go => go.Live).FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponentsInChildren<T>() { return ActiveTree().SelectMany(go => go.Live.OfType<T>()).ToArray(); }

		/// <summary>Active objects of the loaded scenes only; prefabs are never found.</summary>
		public static GameObject Find(string name)
		{
			// Compares the whole name only; Unity reads a '/' in the name as a path through
			// parents, which this stub does not.
			return Player.LiveObjects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A tag that no object carries gives null here, with no check that the tag is defined,
		/// unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return Player.LiveObjects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal int order;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

		/// <summary>Per-frame work of the engine's own components (animators, tweens).</summary>
		internal virtual void EngineUpdate(float deltaTime) { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: changing it sends no OnEnable or OnDisable, as Unity's enabled
		/// property does. The player loop only reads it to skip disabled behaviours.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) { Player.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { Player.CancelInvoke(this, methodName); }

	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Private here, unlike Unity's public Transform.lossyScale; it multiplies the local scales
		/// up the parent chain.
		/// </summary>
		Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) return localScale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

		/// <summary>Setting it keeps the world position, rotation and scale, as Unity's does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				Vector3 p = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Divide(worldScale.x, p.x), Divide(worldScale.y, p.y), Divide(worldScale.z, p.z));
			}
		}

		/// <summary>Parents a clone without moving it (its values are already local).</summary>
		internal void SetParentLocal(Transform value)
		{
			parentTransform = value;
			value.children.Add(this);
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null) return localPosition;
				Vector3 s = parentTransform.lossyScale;
				Vector3 scaled = new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
				return parentTransform.position + parentTransform.rotation * scaled;
			}
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(Divide(v.x, s.x), Divide(v.y, s.y), Divide(v.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}
}
