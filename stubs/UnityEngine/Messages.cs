// Stand-in for the Unity engine's message dispatch (SendMessage, BroadcastMessage and the callbacks
// called by name): methods are found by reflection, private ones too, and cached per type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> _cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// Every method of that name with at most one parameter, declared on the type or a base type (most derived first).
		static MethodInfo[] Candidates(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!_cache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				_cache[type] = byName;
			}
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						list.Add(m);
				}
			}
			found = list.ToArray();
			byName[name] = found;
			return found;
		}

		internal static MethodInfo FindCallback(Type type, string name)
		{
			foreach (MethodInfo m in Candidates(type, name))
			{
				if (m.GetParameters().Length == 0)
					return m;
			}
			return null;
		}

		// The overload SendMessage would call for this value: one taking it, else one taking nothing.
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			MethodInfo none = null;
			MethodInfo any = null;
			foreach (MethodInfo m in Candidates(type, name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0)
				{
					if (none == null)
						none = m;
					continue;
				}
				if (any == null)
					any = m;
				if (value != null && ps[0].ParameterType.IsInstanceOfType(value))
					return m;
			}
			if (value == null)
				return none ?? any;
			return any ?? none;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value))
				return value;
			try
			{
				if (type.IsEnum)
					return Enum.ToObject(type, value);
				return System.Convert.ChangeType(value, type);
			}
			catch (Exception)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
		}

		// Calls the named method on one behaviour; false when it has none.
		internal static bool Invoke(MonoBehaviour mb, string name, object value)
		{
			return InvokeWith(mb, FindMethod(mb.GetType(), name, value), value);
		}

		static bool InvokeWith(MonoBehaviour mb, MethodInfo m, object value)
		{
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				m.Invoke(mb, ps.Length == 0 ? null : new object[] { Convert(value, ps[0].ParameterType) });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return true;
		}

		static bool SendTo(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (Component c in go._components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb._destroyed && Invoke(mb, name, value))
					received = true;
			}
			return received;
		}

		internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			if (!go.activeInHierarchy)
				return;
			if (!SendTo(go, name, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Broadcast(GameObject go, string name, object value, SendMessageOptions options)
		{
			if (!go.activeInHierarchy)
				return;
			if (!BroadcastTree(go, name, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + name + " has no receiver!");
		}

		static bool BroadcastTree(GameObject go, string name, object value)
		{
			if (go._destroyed || !go._activeSelf)
				return false;
			bool received = SendTo(go, name, value);
			foreach (Transform child in go._transform._children.ToArray())
			{
				if (BroadcastTree(child._gameObject, name, value))
					received = true;
			}
			return received;
		}

		// An animation event: the parameter passed is the one matching the receiving method's parameter type.
		internal static void SendAnimationEvent(GameObject go, AnimationEvent evt)
		{
			bool received = false;
			foreach (Component c in go._components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb._destroyed)
					continue;
				MethodInfo m = FindMethod(mb.GetType(), evt.functionName, null);
				if (m == null)
					continue;
				object value = null;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1)
				{
					Type p = ps[0].ParameterType;
					if (p == typeof(AnimationEvent))
						value = evt;
					else if (p == typeof(int) || p.IsEnum)
						value = evt.intParameter;
					else if (p == typeof(float))
						value = evt.floatParameter;
					else if (p == typeof(string))
						value = evt.stringParameter;
					else if (typeof(Object).IsAssignableFrom(p))
						value = evt.objectReferenceParameter;
				}
				InvokeWith(mb, m, value);
				received = true;
			}
			if (!received && evt.messageOptions == SendMessageOptions.RequireReceiver)
				Debug.LogError("AnimationEvent '" + evt.functionName + "' has no receiver! (on " + go.name + ")");
		}
	}
}
