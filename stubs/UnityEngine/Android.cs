// Stand-in for UnityEngine's Android bridge (no Android side here): every call is recorded in AndroidJavaObject.Calls and answers default values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidCall
	{
		public string ClassName;
		public string Method;
		public object[] Args;
		public override string ToString() => ClassName + "." + Method + "(" + string.Join(", ", Array.ConvertAll(Args ?? new object[0], a => a == null ? "null" : a.ToString())) + ")";
	}

	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<AndroidCall> Calls = new List<AndroidCall>();
		public string ClassName { get; }

		public AndroidJavaObject(string className, params object[] args)
		{
			ClassName = className;
			Record("<init>", args);
		}
		protected AndroidJavaObject(string className, bool record) { ClassName = className; }

		void Record(string method, object[] args)
		{
			lock (Calls) Calls.Add(new AndroidCall { ClassName = ClassName, Method = method, Args = args ?? new object[0] });
		}
		static T Answer<T>(string name)
		{
			// No other app is installed on the stand-in device, so there is no launch intent to answer with.
			if (typeof(T) == typeof(AndroidJavaObject) && name != "getLaunchIntentForPackage") return (T)(object)new AndroidJavaObject(name, true);
			return default(T);
		}

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		/// <summary>
		/// Unity runs the Java method and returns its result; this stub only records the call and
		/// answers with a default value or a new AndroidJavaObject from Answer.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Answer<T>(methodName); }
		public T Get<T>(string fieldName) { Record("get:" + fieldName, null); return Answer<T>(fieldName); }
		public T GetStatic<T>(string fieldName) { Record("get:" + fieldName, null); return Answer<T>(fieldName); }
		/// <summary>
		/// The body is empty here, whereas Unity's Dispose releases the reference to the Java
		/// object.
		/// </summary>
		public void Dispose() { }
		public override string ToString() => "AndroidJavaObject(" + ClassName + ")";
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
