// Engine stand-in: objects, the GameObject tree and components, with the engine's meaning where the
// game depends on it (destroyed objects equal null, Instantiate clones a hierarchy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] string mName = string.Empty;
		[NonSerialized] internal bool mDestroyed;
		[NonSerialized] internal bool mDontDestroy;

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return mName; }
		internal virtual void SetName(string value) { mName = value; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Only the name is returned here; Unity's Object.ToString adds the type in parentheses
		/// after the name.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.mDontDestroy = true;
		}
		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjectsOfType(type); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] found = Engine.FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> mComponents = new List<Component>();
		[NonSerialized] internal bool mActiveSelf = true;
		[NonSerialized] Transform mTransform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			Engine.Register(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return mActiveSelf && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			mActiveSelf = value;
			if (value && activeInHierarchy)
				Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			mComponents.Add(c);
			if (activeInHierarchy)
				Engine.AwakeComponent(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && c is T)
					return c as T;
			return null;
		}
		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in mComponents)
				if (!c.mDestroyed && c is T)
					list.Add(c as T);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.mChildren.ToArray())
				Collect(child.gameObject, list, includeInactive);
		}
		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;
		[NonSerialized] internal bool mAwoken;
		[NonSerialized] internal bool mStarted;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		internal override string GetName() { return mGameObject != null ? mGameObject.name : base.GetName(); }
		internal override void SetName(string value)
		{
			if (mGameObject != null)
				mGameObject.name = value;
			else
				base.SetName(value);
		}

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
		public T GetComponentInParent<T>() where T : class { return gameObject.GetComponentInParent<T>(); }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		/// <summary>
		/// Setting enabled only flips the flag here; Unity sends OnEnable or OnDisable when the
		/// value changes on an active object.
		/// </summary>
		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
		internal bool Runs { get { return mEnabled && !mDestroyed && mGameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// A method name with no match is dropped silently here, whereas Unity logs an error that
		/// the method could not be called.
		/// </summary>
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}
		/// <summary>
		/// Returns nothing here, unlike Unity's StartCoroutine, which returns a Coroutine that can
		/// be yielded or passed to StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { Self }

	public sealed class Transform : Component
	{
		[NonSerialized] internal Transform mParent;
		[NonSerialized] internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// A child keeps its offset from its parent.
		public Vector3 position
		{
			// Parent rotation and scale are ignored here: the world position is the parent's plus
			// the local offset, whereas Unity rotates and scales the local position by the
			// parent's transform first.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null)
					value.mChildren.Add(this);
				position = p;
				rotation = r;
				if (value != null && gameObject.activeInHierarchy)
					Engine.AwakeTree(gameObject);
			}
		}
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public Transform GetChild(int index) { return mChildren[index]; }

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}
}
