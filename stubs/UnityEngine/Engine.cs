// Engine stand-in: the frame loop that plays the engine's part (Awake, Start, Update, Invoke,
// coroutines, physics, destruction at the end of the frame, level loading). The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Physics advances once per frame by this fixed step here, whereas Unity runs fixed steps
		/// on their own clock of Time.fixedDeltaTime, 0.02 seconds by default, zero or more times
		/// per frame.
		/// </summary>
		public const float FixedStep = 1f / 30f;

		static List<GameObject> sObjects = new List<GameObject>();
		static Dictionary<string, Action> sLevels = new Dictionary<string, Action>();
		static List<Object> sToDestroy = new List<Object>();
		static List<KeyValuePair<Object, float>> sDelayed = new List<KeyValuePair<Object, float>>();
		static List<InvokeEntry> sInvokes = new List<InvokeEntry>();
		static List<Routine> sRoutines = new List<Routine>();
		static Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		static string sPendingLevel;
		static bool sBuilding;

		// Every exception a message threw; the engine logs it and goes on, as the real one does.
		public static List<string> Errors = new List<string>();

		class InvokeEntry { public MonoBehaviour Target; public string Method; public float Due; public float Rate; }
		class Routine { public MonoBehaviour Owner; public IEnumerator Body; }

		#region Host
		public static void RegisterLevel(string name, Action build) { sLevels[name] = build; }

		// Forgets every object and timer, so a new run starts clean.
		public static void Reset()
		{
			foreach (GameObject go in sObjects.ToArray())
				MarkDestroyed(go);
			sObjects.Clear();
			sToDestroy.Clear();
			sDelayed.Clear();
			sInvokes.Clear();
			sRoutines.Clear();
			Physics.Reset();
			sPendingLevel = null;
			Errors.Clear();
			Time.Reset();
			Input.Reset();
			Random.InitState(0);
			Application.OpenedURLs.Clear();
			AudioSource.PlayLog.Clear();
		}

		public static void LoadLevelNow(string name)
		{
			foreach (GameObject go in sObjects.ToArray())
				if (go.transform.parent == null && !go.mDontDestroy)
					DestroyNow(go);
			Application.loadedLevelName = name;
			sBuilding = true;
			try { sLevels[name](); }
			finally { sBuilding = false; }
			foreach (GameObject go in sObjects.ToArray())
				if (go.transform.parent == null && go.activeInHierarchy)
					AwakeTree(go);
		}

		// One frame: Start, Update, Invoke, coroutines, physics, then destruction and level loading.
		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.mAwoken && !b.mStarted && b.Runs)
				{
					b.mStarted = true;
					Send(b, "Start");
				}
			// Only Start and Update are sent each frame here; Unity also sends FixedUpdate and
			// LateUpdate, which this loop never calls.
			foreach (MonoBehaviour b in Behaviours())
				if (b.mStarted && b.Runs)
					Send(b, "Update");
			RunInvokes();
			RunRoutines();
			Physics.Step(FixedStep);
			EndOfFrame();
			Input.EndFrame();
			Time.Advance();
		}

		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.mAwoken && !b.mDestroyed && b.gameObject.activeInHierarchy)
					Send(b, "OnApplicationPause", paused);
		}

		public static IEnumerable<GameObject> Objects() { return sObjects.ToArray(); }
		#endregion

		#region Objects
		internal static void Register(GameObject go) { sObjects.Add(go); }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in sObjects.ToArray())
				foreach (Component c in go.mComponents.ToArray())
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void AwakeTree(GameObject go)
		{
			if (sBuilding || !go.activeInHierarchy)
				return;
			foreach (Component c in go.mComponents.ToArray())
				AwakeComponent(c);
			foreach (Transform child in go.transform.mChildren.ToArray())
				AwakeTree(child.gameObject);
		}

		internal static void AwakeComponent(Component c)
		{
			if (sBuilding || c.mAwoken || c.mDestroyed)
				return;
			// Awake is the only message sent on waking here, unlike Unity, which follows it with
			// OnEnable for an enabled behaviour.
			c.mAwoken = true;
			if (c is MonoBehaviour)
				Send((MonoBehaviour)c, "Awake");
		}

		internal static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in sObjects)
				if (go.activeInHierarchy)
				{
					if (type.IsInstanceOfType(go))
						found.Add(go);
					foreach (Component c in go.mComponents)
						if (!c.mDestroyed && type.IsInstanceOfType(c))
							found.Add(c);
				}
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				typed.SetValue(found[i], i);
			return (Object[])typed;
		}

		internal static void LoadLevel(string name) { sPendingLevel = name; }
		#endregion

		#region Messages
		// Found by name through the base classes, private ones included; the most derived wins.
		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (sMethods.TryGetValue(key, out m))
				return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1)
					{
						m = candidate;
						break;
					}
				if (m != null)
					break;
			}
			sMethods[key] = m;
			return m;
		}

		internal static void Send(MonoBehaviour target, string name, object arg = null)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
				return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(target.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		static void Report(string error)
		{
			Errors.Add(error);
			Console.Error.WriteLine(error);
		}

		internal static void SendToObject(GameObject go, string name, object arg)
		{
			foreach (Component c in go.mComponents.ToArray())
				if (c is MonoBehaviour && c.mAwoken && !c.mDestroyed)
					Send((MonoBehaviour)c, name, arg);
		}
		#endregion

		#region Invoke and coroutines
		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			sInvokes.Add(new InvokeEntry { Target = target, Method = method, Due = Time.time + time, Rate = rate });
		}
		static void RunInvokes()
		{
			foreach (InvokeEntry entry in sInvokes.ToArray())
			{
				if (entry.Target == null)
				{
					sInvokes.Remove(entry);
					continue;
				}
				if (!IsDue(entry.Due) || !sInvokes.Contains(entry))
					continue;
				if (entry.Rate < 0f)
					sInvokes.Remove(entry);
				else
					entry.Due += entry.Rate;
				Send(entry.Target, entry.Method);
			}
		}

		// Times are whole frames apart, so a small tolerance absorbs float error.
		static bool IsDue(float time) { return time <= Time.time + 1e-4f; }

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { Owner = owner, Body = routine };
			sRoutines.Add(r);
			Advance(r);
		}

		static void RunRoutines()
		{
			foreach (Routine r in sRoutines.ToArray())
			{
				if (r.Owner == null || !r.Owner.gameObject.activeInHierarchy)
					sRoutines.Remove(r);
				else
					Advance(r);
			}
		}

		// Runs to the next yield: null and WaitForEndOfFrame wait a frame.
		static void Advance(Routine r)
		{
			// The yielded value is never read, so any yield, WaitForSeconds or a nested coroutine
			// included, waits exactly one frame here; Unity waits out the given seconds or until
			// the nested routine finishes.
			bool more;
			try { more = r.Body.MoveNext(); }
			catch (Exception e)
			{
				Report(e.ToString());
				more = false;
			}
			if (!more)
				sRoutines.Remove(r);
		}
		#endregion

		#region Destruction
		internal static void Destroy(Object obj, float t)
		{
			if (obj == null)
				return;
			if (t > 0f)
				sDelayed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else if (!sToDestroy.Contains(obj))
				sToDestroy.Add(obj);
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in sDelayed.ToArray())
				if (IsDue(d.Value))
				{
					sDelayed.Remove(d);
					sToDestroy.Add(d.Key);
				}
			while (sToDestroy.Count > 0)
			{
				Object obj = sToDestroy[0];
				sToDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
			if (sPendingLevel != null)
			{
				string level = sPendingLevel;
				sPendingLevel = null;
				LoadLevelNow(level);
			}
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent here, unlike Unity, which sends both to the behaviours
		/// it destroys. A Transform falls to the last branch and is only flagged destroyed while
		/// staying on its object, whereas Unity refuses to destroy a Transform and logs an error.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.mDestroyed)
				return;
			if (obj is GameObject)
			{
				GameObject go = (GameObject)obj;
				if (go.transform.mParent != null)
					go.transform.mParent.mChildren.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Component && !(obj is Transform))
			{
				Component c = (Component)obj;
				c.mDestroyed = true;
				c.gameObject.mComponents.Remove(c);
			}
			else
				obj.mDestroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform.mChildren.ToArray())
				MarkDestroyed(child.gameObject);
			go.mDestroyed = true;
			foreach (Component c in go.mComponents)
				c.mDestroyed = true;
			sObjects.Remove(go);
			sInvokes.RemoveAll(i => i.Target.gameObject == go);
			sRoutines.RemoveAll(r => r.Owner.gameObject == go);
		}
		#endregion

		#region Instantiate
		// Clones the whole hierarchy with its components' field values; references to objects inside
		// the original point to their clones.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool building = sBuilding;
			sBuilding = true;
			GameObject clone;
			try
			{
				clone = CloneTree(source, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, map);
				clone.name = source.name + "(Clone)";
				clone.transform.localPosition = position ?? source.transform.position;
				clone.transform.localRotation = rotation ?? source.transform.rotation;
			}
			finally { sBuilding = building; }
			AwakeTree(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.mActiveSelf = source.mActiveSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.mComponents)
				if (!(c is Transform) && !c.mDestroyed)
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.mGameObject = go;
					go.mComponents.Add(copy);
					map[c] = copy;
				}
			foreach (Transform child in source.transform.mChildren)
			{
				GameObject childClone = CloneTree(child.gameObject, map);
				childClone.transform.mParent = go.transform;
				go.transform.mChildren.Add(childClone.transform);
			}
			return go;
		}

		// Public fields are copied, as the engine serializes them; the engine's own components copy all
		// their state.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields of game types are skipped here even when marked
					// SerializeField, which Unity copies; inside a serializable class, by
					// contrast, every instance field is copied here, public or not.
					if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					bool engineType = t.Assembly == typeof(Engine).Assembly;
					if (!f.IsPublic && !engineType)
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
				return null;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (value is Array)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(source.GetType().GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
					copy.SetValue(CopyValue(source.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			Type type = value.GetType();
			if (type.IsClass && type != typeof(string) && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type))
			{
				object copy = Activator.CreateInstance(type, true);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CopyValue(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
		#endregion
	}

	public sealed class WaitForEndOfFrame { }
}
