// Stand-in for the Unity engine's bridge to the phone's Java SDKs (payment). There is no phone here:
// every call is accepted and answers with the type's default, so nothing is ever paid.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public string className { get; private set; }
		public void Call(string methodName, params object[] args) { Debug.Log("AndroidJavaObject " + className + "." + methodName); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Default<ReturnType>(); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Default<ReturnType>(); }
		public FieldType GetStatic<FieldType>(string fieldName) { return Default<FieldType>(); }

		static T Default<T>()
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
