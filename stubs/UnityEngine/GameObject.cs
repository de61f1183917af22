// Stand-in for the Unity engine's GameObject (UnityEngine): a named, tagged, layered holder of components with
// Unity 4 activation (activeSelf / activeInHierarchy) driving the behaviours' lifecycle.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized]
		internal readonly List<Component> _components = new List<Component>();
		[NonSerialized]
		internal Transform _transform;
		[NonSerialized]
		internal bool _activeSelf = true;
		[NonSerialized]
		internal bool _dontDestroyOnLoad;
		// Set on the root of a registered prefab: its tree stays out of the scene and gets no callbacks.
		[NonSerialized]
		internal bool _isPrefab;

		public int layer;
		public string tag = "Untagged";

		public GameObject()
			: this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			Engine.RegisterObject(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return _transform; } }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = _transform; (object)t != null; t = t._parent)
				{
					if (!t._gameObject._activeSelf)
						return false;
				}
				return true;
			}
		}

		// Unity 4 keeps the old property: reading it tells activeInHierarchy, writing it calls SetActive.
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		// True when the object belongs to a registered prefab (a template outside the scene).
		internal bool IsPrefab
		{
			get
			{
				Transform t = _transform;
				while ((object)t._parent != null)
					t = t._parent;
				return t._gameObject._isPrefab;
			}
		}

		// True when the object takes part in the running scene (alive, active and not a prefab).
		internal bool IsLive
		{
			get { return !_destroyed && activeInHierarchy && !IsPrefab; }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			_activeSelf = value;
			Engine.RefreshTree(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetActiveFlags(this, state);
			Engine.RefreshTree(this);
		}

		static void SetActiveFlags(GameObject go, bool state)
		{
			go._activeSelf = state;
			foreach (Transform child in go._transform._children)
				SetActiveFlags(child._gameObject, state);
		}

		internal void Attach(Component c)
		{
			c._gameObject = this;
			_components.Add(c);
			Engine.RegisterComponent(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
				return _transform;
			Component c = (Component)Engine.CreateInstance(componentType);
			Serialization.FillDefaults(c);
			Attach(c);
			Engine.OnComponentAdded(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: class '" + className + "' not found");
				return null;
			}
			return AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components)
			{
				if (!c._destroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in _components)
			{
				if (!c._destroyed && Engine.IsTypeNamed(c.GetType(), type))
					return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> result = new List<T>();
			foreach (Component c in _components)
			{
				if (!c._destroyed && c is T t)
					result.Add(t);
			}
			return result.ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy)
				return null;
			Component c = GetComponent(type);
			if ((object)c != null)
				return c;
			foreach (Transform child in _transform._children.ToArray())
			{
				c = child._gameObject.GetComponentInChildren(type);
				if ((object)c != null)
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(typeof(T), includeInactive, found);
			T[] result = new T[found.Count];
			for (int i = 0; i < found.Count; i++)
				result[i] = (T)(object)found[i];
			return result;
		}

		internal void CollectInChildren(Type type, bool includeInactive, List<Component> result)
		{
			if (!includeInactive && !_activeSelf)
				return;
			foreach (Component c in _components)
			{
				if (!c._destroyed && type.IsInstanceOfType(c))
					result.Add(c);
			}
			foreach (Transform child in _transform._children.ToArray())
				child._gameObject.CollectInChildren(type, includeInactive, result);
		}

		public void SendMessage(string methodName)
		{
			Messages.Send(this, methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Messages.Send(this, methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(this, methodName, value, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			Messages.Broadcast(this, methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			Messages.Broadcast(this, methodName, parameter, options);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public static GameObject Find(string name)
		{
			return Engine.Find(name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.tag == tag)
					return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.tag == tag)
					result.Add(go);
			}
			return result.ToArray();
		}
	}
}
