// Stand-in infrastructure, not a Unity API: the host side of the engine stand-in. The start program and the
// tests use it to register scenes and prefabs, run frames in Unity's order, feed input and read the state.
//
//   RegisterScene(string name, Action build)   builder creating the objects of a scene (Application.LoadLevel*)
//   RegisterPrefab(string path, GameObject p)  template for Resources.Load (by path or last segment); it stays
//                                              out of the scene and gets no callbacks
//   Build(Action build)                        runs build with Awake/OnEnable held until it returns (scene
//                                              builders run this way), so inspector fields can be filled first
//   CreateClip(string name, float length)      animation clip; an Animation asked for a state of that name uses it
//   DataPath, PersistentDataPath               folder of the Resources data files / of saved files and prefs
//   AndroidLanguage, AndroidCalls              what the Java side answers to getLanguage / the methods called
//   LoadFirstScene(string name)                loads a scene at once
//   Step(float deltaTime)                      one frame; Run(float seconds, float step = 1/30f) many
//   Touch(Vector2 position, TouchPhase phase = Began, int fingerId = 0), PressKey(KeyCode)  input for the next frame
//   GuiButtons, PressGuiButton(string label)   labels of the GUI.Button calls of the last OnGUI pass; the
//                                              next pass's GUI.Button of that label returns true
//   QuitRequested, OpenedUrls                  what Application.Quit / OpenURL asked for
//   AllObjects                                 the scene's objects (active or not, prefabs left out)
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		sealed class PendingLoad
		{
			public string name;
			public bool additive;
			public AsyncOperation operation;
		}

		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		internal static readonly List<Animation> _animations = new List<Animation>();
		internal static readonly List<Collider> _colliders = new List<Collider>();
		internal static readonly List<Camera> _cameras = new List<Camera>();
		static readonly List<Object> _pendingDestroys = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> _delayedDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<PendingLoad> _pendingLoads = new List<PendingLoad>();
		static readonly List<string> _sceneNames = new List<string>();
		static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Type> _typesByName = new Dictionary<string, Type>();
		static int _deferLifecycle;
		static bool _quitNotified;

		public static string DataPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin-persistent");
		public static string AndroidLanguage = "en_US";
		public static readonly List<string> AndroidCalls = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested;

		internal static string LoadedLevelName = "";
		internal static int LoadedLevel = -1;

		public static IList<GameObject> AllObjects
		{
			get
			{
				List<GameObject> result = new List<GameObject>();
				foreach (GameObject go in _objects)
				{
					if (!go._destroyed && !go.IsPrefab)
						result.Add(go);
				}
				return result;
			}
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!_scenes.ContainsKey(name))
				_sceneNames.Add(name);
			_scenes[name] = build;
		}

		public static void RegisterPrefab(string path, GameObject prefab)
		{
			if ((object)prefab._transform._parent != null)
				prefab._transform.SetParent(null, false);
			prefab._isPrefab = true;
			RefreshTree(prefab);
			_prefabs[path] = prefab;
			int slash = path.LastIndexOf('/');
			if (slash >= 0 && !_prefabs.ContainsKey(path.Substring(slash + 1)))
				_prefabs[path.Substring(slash + 1)] = prefab;
		}

		internal static GameObject FindPrefab(string path)
		{
			GameObject go;
			if (_prefabs.TryGetValue(path, out go))
				return go;
			int slash = path.LastIndexOf('/');
			if (slash >= 0 && _prefabs.TryGetValue(path.Substring(slash + 1), out go))
				return go;
			return null;
		}

		public static void Build(Action build)
		{
			_deferLifecycle++;
			try
			{
				build();
			}
			finally
			{
				_deferLifecycle--;
			}
			if (_deferLifecycle == 0)
			{
				foreach (GameObject go in _objects.ToArray())
				{
					if (!go._destroyed && (object)go._transform._parent == null)
						RefreshTreeNow(go);
				}
			}
		}

		public static AnimationClip CreateClip(string name, float length)
		{
			return new AnimationClip(name, length, true);
		}

		public static void LoadFirstScene(string name)
		{
			RequestLoad(name, false);
			ProcessPendingLoads();
		}

		public static void Run(float seconds, float step = 1f / 30f)
		{
			for (float t = 0f; t < seconds - 1e-6f; t += step)
				Step(step);
		}

		// One frame in Unity's order.
		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			Input.BeginFrame();
			ProcessPendingLoads();

			foreach (MonoBehaviour mb in _behaviours.ToArray())
			{
				if (!mb._destroyed && mb._enabledState && !mb._started)
				{
					mb._started = true;
					IEnumerator routine = Call(mb, "Start") as IEnumerator;
					if (routine != null)
						Coroutines.Start(mb, routine, "Start");
				}
			}
			foreach (MonoBehaviour mb in _behaviours.ToArray())
			{
				if (!mb._destroyed && mb._enabledState && mb._started)
					Call(mb, "Update");
			}
			Coroutines.Run(false);
			foreach (Animation a in _animations.ToArray())
			{
				if (!a._destroyed && a.enabled && a.gameObject.IsLive)
					a.Advance(Time.deltaTime);
			}
			Physics.UpdateTriggers();
			foreach (MonoBehaviour mb in _behaviours.ToArray())
			{
				if (!mb._destroyed && mb._enabledState && mb._started)
					Call(mb, "LateUpdate");
			}
			GUI._drawn.Clear();
			foreach (MonoBehaviour mb in _behaviours.ToArray())
			{
				if (!mb._destroyed && mb._enabledState && mb._started)
					Call(mb, "OnGUI");
			}
			GUI._pressed = null;
			Coroutines.Run(true);
			ProcessDestroys();
			Input.EndFrame();
			if (QuitRequested && !_quitNotified)
			{
				_quitNotified = true;
				foreach (MonoBehaviour mb in _behaviours.ToArray())
				{
					if (!mb._destroyed && mb._gameObject.IsLive)
						Call(mb, "OnApplicationQuit");
				}
			}
		}

		public static void Touch(Vector2 position, TouchPhase phase = TouchPhase.Began, int fingerId = 0)
		{
			Input.QueueTouch(position, phase, fingerId);
		}

		public static void PressKey(KeyCode key)
		{
			Input.QueueKey(key);
		}

		public static IList<string> GuiButtons
		{
			get { return GUI._drawn.AsReadOnly(); }
		}

		public static void PressGuiButton(string label)
		{
			GUI._pressed = label;
		}

		// ---- scenes ----

		internal static AsyncOperation RequestLoad(string name, bool additive)
		{
			PendingLoad load = new PendingLoad();
			load.name = name;
			load.additive = additive;
			load.operation = new AsyncOperation();
			_pendingLoads.Add(load);
			return load.operation;
		}

		static void ProcessPendingLoads()
		{
			while (_pendingLoads.Count > 0)
			{
				PendingLoad load = _pendingLoads[0];
				_pendingLoads.RemoveAt(0);
				Action build;
				if (!_scenes.TryGetValue(load.name, out build))
				{
					Debug.LogError("Level '" + load.name + "' couldn't be loaded: no scene registered under that name");
					load.operation._isDone = true;
					continue;
				}
				if (!load.additive)
				{
					foreach (GameObject go in _objects.ToArray())
					{
						if (!go._destroyed && (object)go._transform._parent == null && !go._dontDestroyOnLoad && !go._isPrefab)
							DestroyNow(go);
					}
					LoadedLevelName = load.name;
					LoadedLevel = _sceneNames.IndexOf(load.name);
					Time.LevelLoaded();
				}
				Build(build);
				load.operation._isDone = true;
				if (!load.additive)
				{
					foreach (MonoBehaviour mb in _behaviours.ToArray())
					{
						if (!mb._destroyed && mb._gameObject.IsLive)
							Messages.Invoke(mb, "OnLevelWasLoaded", LoadedLevel);
					}
				}
			}
		}

		// ---- objects and lifecycle ----

		internal static void RegisterObject(GameObject go)
		{
			_objects.Add(go);
		}

		internal static void RegisterComponent(Component c)
		{
			if (c is MonoBehaviour mb)
				_behaviours.Add(mb);
			else if (c is Animation a)
				_animations.Add(a);
			else if (c is Collider col)
				_colliders.Add(col);
			else if (c is Camera cam)
				_cameras.Add(cam);
		}

		static void UnregisterComponent(Component c)
		{
			if (c is MonoBehaviour mb)
				_behaviours.Remove(mb);
			else if (c is Animation a)
				_animations.Remove(a);
			else if (c is Collider col)
				_colliders.Remove(col);
			else if (c is Camera cam)
				_cameras.Remove(cam);
		}

		internal static void OnComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb)
				RefreshBehaviour(mb);
		}

		internal static void RefreshTree(GameObject go)
		{
			if (_deferLifecycle == 0 && (object)go != null)
				RefreshTreeNow(go);
		}

		static void RefreshTreeNow(GameObject go)
		{
			foreach (Component c in go._components.ToArray())
			{
				if (c is MonoBehaviour mb)
					RefreshBehaviour(mb);
			}
			foreach (Transform child in go._transform._children.ToArray())
				RefreshTreeNow(child._gameObject);
		}

		// Brings the behaviour's Awake/OnEnable/OnDisable calls in line with its object's state.
		internal static void RefreshBehaviour(MonoBehaviour mb)
		{
			if (_deferLifecycle > 0 || mb._destroyed)
				return;
			GameObject go = mb._gameObject;
			if (!go.IsLive)
			{
				if (mb._enabledState)
				{
					mb._enabledState = false;
					Call(mb, "OnDisable");
				}
				if (mb._awoken)
					Coroutines.StopAll(mb);
				return;
			}
			if (!mb._awoken)
			{
				mb._awoken = true;
				Call(mb, "Awake");
				if (mb._destroyed)
					return;
			}
			bool wanted = mb.enabled && go.IsLive;
			if (wanted && !mb._enabledState)
			{
				mb._enabledState = true;
				Call(mb, "OnEnable");
			}
			else if (!wanted && mb._enabledState)
			{
				mb._enabledState = false;
				Call(mb, "OnDisable");
			}
		}

		// Calls a parameterless message (Awake, Update ...) on the behaviour, logging what it throws.
		internal static object Call(MonoBehaviour mb, string methodName)
		{
			MethodInfo m = Messages.FindCallback(mb.GetType(), methodName);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if ((object)obj == null || obj._destroyed)
				return;
			if (delay > 0f)
				_delayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
			else if (!_pendingDestroys.Contains(obj))
				_pendingDestroys.Add(obj);
		}

		static void ProcessDestroys()
		{
			List<Object> due = new List<Object>(_pendingDestroys);
			_pendingDestroys.Clear();
			for (int i = _delayedDestroys.Count - 1; i >= 0; i--)
			{
				if (_delayedDestroys[i].Value <= Time.time)
				{
					due.Add(_delayedDestroys[i].Key);
					_delayedDestroys.RemoveAt(i);
				}
			}
			foreach (Object obj in due)
				DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj._destroyed)
				return;
			if (obj is GameObject go)
			{
				DestroyTree(go);
				if ((object)go._transform._parent != null)
					go._transform._parent._children.Remove(go._transform);
				go._transform._parent = null;
			}
			else if (obj is Transform)
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c._gameObject._components.Remove(c);
			}
			else
				obj._destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			if (go._destroyed)
				return;
			foreach (Component c in go._components.ToArray())
			{
				if (!(c is Transform))
					DestroyComponent(c);
			}
			foreach (Transform child in go._transform._children.ToArray())
				DestroyTree(child._gameObject);
			go._transform._destroyed = true;
			go._destroyed = true;
			_objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c._destroyed)
				return;
			if (c is MonoBehaviour mb)
			{
				if (mb._enabledState)
				{
					mb._enabledState = false;
					Call(mb, "OnDisable");
				}
				if (mb._awoken)
					Call(mb, "OnDestroy");
				Coroutines.StopAll(mb);
			}
			c._destroyed = true;
			UnregisterComponent(c);
		}

		// Live scene objects (alive, active in the hierarchy, not prefabs) in creation order.
		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in _objects.ToArray())
			{
				if (go.IsLive)
					yield return go;
			}
		}

		internal static IEnumerable<Object> FindObjects(Type type, bool activeOnly)
		{
			foreach (GameObject go in _objects.ToArray())
			{
				if (go._destroyed || go.IsPrefab || (activeOnly && !go.activeInHierarchy))
					continue;
				if (type.IsInstanceOfType(go))
					yield return go;
				foreach (Component c in go._components.ToArray())
				{
					if (!c._destroyed && type.IsInstanceOfType(c))
						yield return c;
				}
			}
		}

		internal static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in LiveObjects())
			{
				if (go.name != first)
					continue;
				if (slash < 0)
				{
					if (!name.StartsWith("/") || (object)go._transform._parent == null)
						return go;
					continue;
				}
				if ((object)go._transform._parent != null)
					continue;
				Transform t = go._transform.Find(path.Substring(slash + 1));
				if ((object)t != null && t._gameObject.activeInHierarchy)
					return t._gameObject;
			}
			return null;
		}

		internal static Type FindType(string className)
		{
			Type found;
			if (_typesByName.TryGetValue(className, out found))
				return found;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = asm.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
					{
						found = t;
						break;
					}
				}
				if (found != null)
					break;
			}
			if (found != null)
				_typesByName[className] = found;
			return found;
		}

		internal static bool IsTypeNamed(Type type, string name)
		{
			return type.Name == name || type.FullName == name;
		}

		internal static object CreateInstance(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(type, true);
			return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
		}
	}
}
