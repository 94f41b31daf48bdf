// Stands in for the Unity engine: scene objects, components and behaviours, with only the members the
// project calls. No rendering: objects keep plain state, and EngineLoop drives their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null, as in Unity.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original)
		{
			return EngineLoop.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = EngineLoop.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame, or after t seconds of scaled time.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			EngineLoop.Destroy(obj, t);
		}

		/// <summary>
		/// There is only one scene here, so nothing is unloaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineLoop.LiveObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if(aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object ? this == (Object)other : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool isAsset;
		[NonSerialized] bool active = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			isAsset = EngineLoop.building;
			if(!isAsset)
			{
				EngineLoop.Register(this);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if(active == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if(!isAsset && !destroyed && was != activeInHierarchy)
			{
				if(was)
				{
					EngineLoop.Deactivate(this);
				}
				else
				{
					EngineLoop.Activate(this);
				}
			}
		}

		internal void MakeRect()
		{
			components[0] = new RectTransform { gameObject = this };
		}

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Awake and OnEnable run at once on a live, active object; Start waits for the next frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(EngineLoop.Serialized(new T()));
			if(!isAsset && activeInHierarchy)
			{
				EngineLoop.Wake(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
			foreach(Transform child in go.transform)
			{
				if(includeInactive || child.gameObject.activeSelf)
				{
					Collect(child.gameObject, found, includeInactive);
				}
			}
		}

		/// <summary>
		/// Calls the named method, private ones included, on every behaviour of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				EngineLoop.Send(behaviour, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return EngineLoop.LiveObjects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return EngineLoop.LiveObjects().FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// Turning a live behaviour on or off sends it OnEnable or OnDisable.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if(isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				MonoBehaviour behaviour = this as MonoBehaviour;
				if(behaviour != null && behaviour.awoken && !gameObject.isAsset && gameObject.activeInHierarchy)
				{
					EngineLoop.Send(behaviour, value ? "OnEnable" : "OnDisable", null);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		/// <summary>
		/// Calls the named method after delay seconds of scaled time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			EngineLoop.Invoke(this, methodName, time);
		}

		/// <summary>
		/// Runs the routine at once up to its first yield; it goes on after Update each frame.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineLoop.StartCoroutine(this, routine);
		}
	}

	public class ScriptableObject : Object
	{
	}

	/// <summary>
	/// A running coroutine; the engine loop keeps its Invoke timers and delayed destroys in the same form.
	/// </summary>
	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string method;
		internal Object target;
		internal float wait;
		internal int frame;
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public readonly float min;
		public readonly float max;

		public RangeAttribute(float min, float max)
		{
			this.min = min;
			this.max = max;
		}
	}
}
