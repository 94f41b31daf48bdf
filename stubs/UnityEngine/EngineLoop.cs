// Stands in for the Unity engine's player loop. The host (or a test) starts from NewScene, builds its
// objects in code, and calls RunFrame for each frame; Click and ClickAt deliver the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>
	/// The one live scene: its objects, their messages, timers, coroutines and pending destroys.
	/// </summary>
	public static class EngineLoop
	{
		internal static bool building;
		static List<GameObject> live = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Coroutine> timedDestroys = new List<Coroutine>();
		static List<Object> pendingDestroys = new List<Object>();
		static List<Coroutine> invokes = new List<Coroutine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Vector2? click;
		static int frame;
		static readonly object Skip = new object();

		/// <summary>
		/// Runs one frame of deltaTime seconds (times Time.timeScale): Start, Update, Invoke timers,
		/// coroutines, OnGUI, then the destroys that are due.
		/// </summary>
		public static void RunFrame(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			frame++;
			foreach(MonoBehaviour behaviour in Running().Where(b => !b.started).ToList())
			{
				if(Runs(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start", null);
				}
			}
			foreach(MonoBehaviour behaviour in Running().Where(b => b.started).ToList())
			{
				if(Runs(behaviour))
				{
					Send(behaviour, "Update", null);
				}
			}
			foreach(Coroutine timer in invokes.ToList())
			{
				timer.wait -= Time.deltaTime;
				if(timer.wait <= 0 && invokes.Remove(timer) && !timer.owner.destroyed)
				{
					Send(timer.owner, timer.method, null);
				}
			}
			foreach(Coroutine routine in coroutines.ToList())
			{
				routine.wait -= Time.deltaTime;
				if(routine.wait <= 0 && routine.frame != frame)
				{
					Step(routine);
				}
			}
			foreach(MonoBehaviour behaviour in Running().ToList())
			{
				if(Runs(behaviour))
				{
					Send(behaviour, "OnGUI", null);
				}
			}
			click = null;
			foreach(Coroutine timed in timedDestroys.ToList())
			{
				timed.wait -= Time.deltaTime;
				if(timed.wait <= 0 && timedDestroys.Remove(timed))
				{
					pendingDestroys.Add(timed.target);
				}
			}
			// A destroy asked for by OnDestroy is done in the same pass.
			while(pendingDestroys.Count > 0)
			{
				Object due = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				DestroyNow(due);
			}
		}

		/// <summary>
		/// Destroys every live object and clears the timers, so a run starts from an empty scene.
		/// </summary>
		public static void NewScene()
		{
			foreach(GameObject go in live.Where(o => o.transform.parent == null).ToList())
			{
				try
				{
					DestroyNow(go);
				}
				catch(Exception e)
				{
					Debug.LogError(e.Message);
				}
			}
			live.Clear();
			coroutines.Clear();
			invokes.Clear();
			timedDestroys.Clear();
			pendingDestroys.Clear();
			click = null;
			Time.timeScale = 1;
			Time.time = 0;
		}

		/// <summary>
		/// A tap on a UI button: like the event system, it does nothing while the button is disabled or
		/// its object inactive.
		/// </summary>
		public static void Click(Button button)
		{
			if(button.enabled && button.gameObject.activeInHierarchy)
			{
				button.onClick.Invoke();
			}
		}

		/// <summary>
		/// A tap at a screen point: GUI.Button is true for a rect holding it in the next frame's OnGUI.
		/// </summary>
		public static void ClickAt(Vector2 point)
		{
			click = point;
		}

		internal static bool Clicked(Rect rect)
		{
			return click.HasValue && rect.Contains(click.Value);
		}

		/// <summary>
		/// Sends a message to every live behaviour, as the engine does with OnApplicationPause.
		/// </summary>
		public static void Broadcast(string methodName, object value = null)
		{
			foreach(MonoBehaviour behaviour in Running().ToList())
			{
				Send(behaviour, methodName, value);
			}
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			return live.Where(o => !o.destroyed);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return LiveObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed);
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Register(GameObject go)
		{
			live.Add(go);
		}

		/// <summary>
		/// Calls a message method by name: private and protected ones, those declared on a base class,
		/// and an override in place of its base.
		/// </summary>
		internal static void Send(MonoBehaviour behaviour, string methodName, object value)
		{
			if(behaviour == null)
			{
				return;
			}
			string key = behaviour.GetType().FullName + "." + methodName;
			MethodInfo method;
			if(!methods.TryGetValue(key, out method))
			{
				for(Type t = behaviour.GetType(); method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			if(method == null)
			{
				return;
			}
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch(TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if(behaviour == null || behaviour.destroyed)
			{
				return;
			}
			if(!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake", null);
			}
			if(behaviour.enabled && !behaviour.destroyed)
			{
				Send(behaviour, "OnEnable", null);
			}
		}

		/// <summary>
		/// The object has just become active in the hierarchy: its behaviours and those of its active
		/// children wake (Awake once) and are enabled.
		/// </summary>
		internal static void Activate(GameObject go)
		{
			foreach(Component component in go.components.ToList())
			{
				Wake(component as MonoBehaviour);
			}
			foreach(Transform child in go.transform)
			{
				if(child.gameObject.activeSelf)
				{
					Activate(child.gameObject);
				}
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach(MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
			{
				if(behaviour.awoken && behaviour.enabled && !behaviour.destroyed)
				{
					Send(behaviour, "OnDisable", null);
				}
			}
			foreach(Transform child in go.transform)
			{
				if(child.gameObject.activeSelf)
				{
					Deactivate(child.gameObject);
				}
			}
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			invokes.Add(new Coroutine { owner = owner, wait = time, method = methodName });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		/// <summary>
		/// Runs a coroutine to its next yield; it ends with its routine, or when its object is destroyed
		/// or inactive.
		/// </summary>
		static void Step(Coroutine coroutine)
		{
			if(coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy || !coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.wait = wait == null ? 0 : wait.seconds;
			coroutine.frame = frame;
		}

		internal static void Destroy(Object obj, float t)
		{
			if((object)obj == null || obj.destroyed)
			{
				return;
			}
			if(t > 0)
			{
				timedDestroys.Add(new Coroutine { target = obj, wait = t });
			}
			else
			{
				pendingDestroys.Add(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if(obj.destroyed || obj is Transform)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if(go == null)
			{
				Component component = (Component)obj;
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && behaviour.awoken && behaviour.enabled && component.gameObject.activeInHierarchy)
				{
					Send(behaviour, "OnDisable", null);
				}
				if(behaviour != null && behaviour.awoken)
				{
					Send(behaviour, "OnDestroy", null);
				}
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			if(go.activeInHierarchy)
			{
				Deactivate(go);
			}
			DestroyTree(go);
			if(go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
			}
		}

		static void DestroyTree(GameObject go)
		{
			go.destroyed = true;
			foreach(Component component in go.components)
			{
				if(component is MonoBehaviour && ((MonoBehaviour)component).awoken)
				{
					Send((MonoBehaviour)component, "OnDestroy", null);
				}
				component.destroyed = true;
			}
			foreach(Transform child in go.transform)
			{
				DestroyTree(child.gameObject);
			}
			live.Remove(go);
		}

		/// <summary>
		/// Copies a GameObject tree as Instantiate does: "(Clone)" on the root's name, public and
		/// [SerializeField] fields copied, references inside the tree pointing at the copies. The copy is
		/// live.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			building = true;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
				foreach(KeyValuePair<object, object> pair in map.ToList())
				{
					if(pair.Key is Component)
					{
						CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
					}
				}
			}
			finally
			{
				building = false;
			}
			copy.name = source.name + "(Clone)";
			foreach(GameObject go in map.Values.OfType<GameObject>())
			{
				go.isAsset = false;
				Register(go);
			}
			if(copy.activeSelf)
			{
				Activate(copy);
			}
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			go.tag = source.tag;
			go.layer = source.layer;
			go.SetActive(source.activeSelf);
			if(source.transform is RectTransform)
			{
				go.MakeRect();
			}
			foreach(Component component in source.components)
			{
				map[component] = component is Transform ? go.transform : go.Attach((Component)Activator.CreateInstance(component.GetType(), true));
			}
			go.transform.SetParent(parent, false);
			foreach(Transform child in source.transform)
			{
				CopyTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		/// <summary>
		/// The engine's own components keep all their state; a script's fields are copied when public or
		/// [SerializeField], as Unity serializes them.
		/// </summary>
		static void CopyFields(object source, object target, Type type, Dictionary<object, object> map)
		{
			for(Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach(FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(field.IsInitOnly || typeof(Delegate).IsAssignableFrom(field.FieldType) || !(engineType ? !field.IsDefined(typeof(NonSerializedAttribute), false) : IsSerialized(field)))
					{
						continue;
					}
					object value = CopyValue(field.GetValue(source), map);
					if(value != Skip)
					{
						field.SetValue(target, value);
					}
				}
			}
		}

		/// <summary>
		/// As Unity's serializer does, a script's serialized fields left null get a value: "" for a
		/// string, an empty array or list, a new [Serializable] object (ten levels at most).
		/// </summary>
		internal static T Serialized<T>(T target, int depth = 0)
		{
			for(Type t = target.GetType(); depth < 10 && t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach(FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type type = field.FieldType;
					object value = field.GetValue(target);
					if(!IsSerialized(field))
					{
						continue;
					}
					if(type == typeof(string))
					{
						value = value ?? "";
					}
					else if(type.IsArray)
					{
						value = value ?? Array.CreateInstance(type.GetElementType(), 0);
					}
					else if(typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
					{
						value = value ?? Activator.CreateInstance(type);
					}
					else if(type.IsDefined(typeof(SerializableAttribute), false) && type.IsClass && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type))
					{
						value = Serialized(value ?? Activator.CreateInstance(type, true), depth + 1);
					}
					field.SetValue(target, value);
				}
			}
			return target;
		}

		/// <summary>
		/// A script's field that Unity serializes: public or [SerializeField], and not [NonSerialized].
		/// </summary>
		static bool IsSerialized(FieldInfo field)
		{
			return (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsDefined(typeof(NonSerializedAttribute), false);
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if(value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			object mapped;
			if(value is Object)
			{
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			Type type = value.GetType();
			if(value is Array)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for(int i = 0; i < source.Length; i++)
				{
					copy.SetValue(CopyValue(source.GetValue(i), map), i);
				}
				return copy;
			}
			if(value is IList && type.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach(object item in (IList)value)
				{
					copy.Add(CopyValue(item, map));
				}
				return copy;
			}
			if(!type.IsDefined(typeof(SerializableAttribute), false))
			{
				return Skip;
			}
			object target = Activator.CreateInstance(type, true);
			CopyFields(value, target, type, map);
			return target;
		}
	}

	/// <summary>
	/// Frame time on the engine's clock; Invoke timers, coroutines and delayed destroys use scaled time.
	/// </summary>
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}
}
