// Stand-in for the Unity engine's serialization as Instantiate and AddComponent use it (UnityEngine): which
// fields Unity serializes, their default instances, and the deep clone of a GameObject tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Serialization
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int MaxDepth = 7;

		static readonly Dictionary<Type, FieldInfo[]> _serialized = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> _engineFields = new Dictionary<Type, FieldInfo[]>();

		internal static bool IsEngineType(Type t)
		{
			return t.Namespace == "UnityEngine" && t.Assembly == typeof(Object).Assembly;
		}

		// The fields Unity would serialize on a script or [Serializable] type: public or [SerializeField], not static,
		// readonly or [NonSerialized], of a type Unity serializes.
		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] fields;
			if (_serialized.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
						continue;
					if (IsSerializableType(f.FieldType))
						list.Add(f);
				}
			}
			fields = list.ToArray();
			_serialized[type] = fields;
			return fields;
		}

		// Every instance field of the engine's own component types, except the [NonSerialized] bookkeeping.
		static FieldInfo[] EngineFields(Type type)
		{
			FieldInfo[] fields;
			if (_engineFields.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				if (!IsEngineType(t))
					continue;
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false))
						list.Add(f);
				}
			}
			fields = list.ToArray();
			_engineFields[type] = fields;
			return fields;
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableElement(t.GetElementType());
			if (IsList(t))
				return IsSerializableElement(t.GetGenericArguments()[0]);
			if (t.IsValueType && IsEngineType(t))
				return true;
			return IsSerializableClass(t);
		}

		static bool IsSerializableElement(Type t)
		{
			return !t.IsArray && !IsList(t) && IsSerializableType(t);
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t)
				&& !t.IsPrimitive && t != typeof(decimal) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		// Gives null serialized strings, arrays, lists and [Serializable] class fields empty instances, as Unity does on load.
		internal static void FillDefaults(object target)
		{
			FillDefaults(target, 0);
		}

		static void FillDefaults(object target, int depth)
		{
			if (depth > MaxDepth)
				return;
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				Type t = f.FieldType;
				if (t.IsValueType || typeof(Object).IsAssignableFrom(t))
					continue;
				object value = f.GetValue(target);
				if (t == typeof(string))
				{
					if (value == null)
						f.SetValue(target, "");
					continue;
				}
				if (value == null)
				{
					value = NewDefault(t, depth);
					if (value == null)
						continue;
					f.SetValue(target, value);
				}
				else if (IsSerializableClass(t))
					FillDefaults(value, depth + 1);
			}
		}

		static object NewDefault(Type t, int depth)
		{
			if (t.IsArray)
				return Array.CreateInstance(t.GetElementType(), 0);
			if (IsList(t))
				return Activator.CreateInstance(t);
			if (depth >= MaxDepth)
				return null;
			object value = Engine.CreateInstance(t);
			FillDefaults(value, depth + 1);
			return value;
		}

		// Copies a component's fields into its clone, remapping references to objects of the cloned tree.
		internal static void CopyComponent(Component source, Component target, Cloner cloner)
		{
			Type type = source.GetType();
			foreach (FieldInfo f in EngineFields(type))
				f.SetValue(target, cloner.CopyValue(f.GetValue(source), 0, true));
			foreach (FieldInfo f in SerializedFields(type))
				f.SetValue(target, cloner.CopyValue(f.GetValue(source), 0, false));
			FillDefaults(target);
		}

		internal static void CopySerializedFields(object source, object target, Cloner cloner, int depth)
		{
			foreach (FieldInfo f in SerializedFields(source.GetType()))
				f.SetValue(target, cloner.CopyValue(f.GetValue(source), depth, false));
		}
	}

	internal sealed class Cloner
	{
		readonly Dictionary<Object, Object> _map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
		readonly List<KeyValuePair<Component, Component>> _components = new List<KeyValuePair<Component, Component>>();

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if ((object)go == null && (object)comp == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject sourceRoot = (object)go != null ? go : comp._gameObject;
			Cloner cloner = new Cloner();
			GameObject clone = cloner.CloneTree(sourceRoot, null);
			clone.name = sourceRoot.name + "(Clone)";
			Transform t = clone._transform;
			t.localPosition = position ?? sourceRoot._transform.position;
			t.localRotation = rotation ?? sourceRoot._transform.rotation;
			t.localScale = sourceRoot._transform.localScale;
			Engine.RefreshTree(clone);
			return (object)go != null ? clone : cloner._map[comp];
		}

		GameObject CloneTree(GameObject source, Transform parent)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone._activeSelf = source._activeSelf;
			_map[source] = clone;
			_map[source._transform] = clone._transform;
			Transform t = clone._transform;
			t.localPosition = source._transform.localPosition;
			t.localRotation = source._transform.localRotation;
			t.localScale = source._transform.localScale;
			if ((object)parent != null)
			{
				t._parent = parent;
				parent._children.Add(t);
			}
			foreach (Component c in source._components)
			{
				if (c is Transform || c._destroyed)
					continue;
				Component copy = (Component)Engine.CreateInstance(c.GetType());
				_map[c] = copy;
				_components.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in source._transform._children)
			{
				if (!child._destroyed)
					CloneTree(child._gameObject, t);
			}
			if ((object)parent == null)
			{
				foreach (KeyValuePair<Component, Component> pair in _components)
				{
					Serialization.CopyComponent(pair.Key, pair.Value, this);
					pair.Value.CopyFrom(pair.Key, this);
				}
				foreach (KeyValuePair<Component, Component> pair in _components)
					((GameObject)_map[pair.Key._gameObject]).Attach(pair.Value);
			}
			return clone;
		}

		internal Object Remap(Object o)
		{
			Object mapped;
			return (object)o != null && _map.TryGetValue(o, out mapped) ? mapped : o;
		}

		// Copies a field value: objects of the cloned tree are remapped, arrays and lists copied, [Serializable]
		// class instances deep-copied; with plain set, other references are kept as they are.
		internal object CopyValue(object value, int depth, bool plain)
		{
			if (value == null)
				return null;
			if (value is Object o)
				return Remap(o);
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string)
				return value;
			if (value is Array array && array.Rank == 1)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), depth + 1, plain), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
					copy.Add(CopyValue(item, depth + 1, plain));
				return copy;
			}
			if (plain || t.IsValueType || !t.IsDefined(typeof(SerializableAttribute), false) || depth > 7)
				return value;
			object result = Engine.CreateInstance(t);
			Serialization.CopySerializedFields(value, result, this, depth + 1);
			return result;
		}
	}
}
