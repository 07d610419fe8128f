// Stand-in for the Unity engine (host): UnityEngine.AndroidJavaObject

namespace UnityEngine
{
	public class AndroidJavaObject : System.IDisposable
	{
		public void Call(string methodName, params object[] args) { }
		public FieldType GetStatic<FieldType>(string fieldName) { return default; }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default; }
		public void Dispose() { }
	}
}
