// Stand-in for the Unity engine's Component and Behaviour (UnityEngine): a part of a GameObject, forwarding the
// GameObject's lookups and messages.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized]
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject._transform; } }

		public override string name
		{
			get { return _gameObject.name; }
			set { _gameObject.name = value; }
		}

		public Animation animation { get { return _gameObject.animation; } }
		public Collider collider { get { return _gameObject.collider; } }
		public Renderer renderer { get { return _gameObject.renderer; } }
		public Camera camera { get { return _gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return _gameObject.particleEmitter; } }

		public bool CompareTag(string tag)
		{
			return _gameObject.tag == tag;
		}

		// Fix-ups after Instantiate copied the fields from source (for engine components holding more than fields).
		internal virtual void CopyFrom(Component source, Cloner cloner)
		{
		}

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return _gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { _gameObject.BroadcastMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (this is MonoBehaviour mb)
					Engine.RefreshBehaviour(mb);
			}
		}

	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
