// Stand-in for the Unity engine's AndroidJavaObject and AndroidJavaClass (UnityEngine): the publisher SDK's Java
// side, plain. getLanguage answers Engine.AndroidLanguage, getUUID a stable id; other string getters answer "0",
// checks false, numbers 0; void calls do nothing but are recorded in Engine.AndroidCalls.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void Call(string methodName, params object[] args)
		{
			Engine.AndroidCalls.Add(methodName);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Engine.AndroidCalls.Add(methodName);
			return Answer<ReturnType>(methodName);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return Answer<FieldType>(fieldName);
		}

		static T Answer<T>(string name)
		{
			Type t = typeof(T);
			object value = null;
			if (t == typeof(string))
			{
				if (name == "getLanguage")
					value = Engine.AndroidLanguage;
				else if (name == "getUUID")
					value = SystemInfo.deviceUniqueIdentifier;
				else
					value = "0";
			}
			else if (typeof(AndroidJavaObject).IsAssignableFrom(t))
				value = new AndroidJavaObject(name);
			else if (t.IsValueType)
				value = Activator.CreateInstance(t);
			return (T)value;
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(className)
		{
		}
	}
}
