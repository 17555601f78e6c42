// Stand-in for the Android device behind the Unity engine's AndroidJavaClass and AndroidJavaObject: calls are printed.
namespace UnityEngine {

	public class AndroidJavaObject {
		string description;

		public AndroidJavaObject (string className, params object[] args) {
			description = className + (args.Length > 0 ? "(" + string.Join (", ", args) + ")" : string.Empty);
		}

		public override string ToString () { return description; }

		public void Call (string methodName, params object[] args) {
			Debug.Log ("Android: " + new AndroidJavaObject (description + "." + methodName, args));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {}

		/// <summary>
		/// No Java call is made: a description object is returned cast to T, where the real class
		/// calls the Java method.
		/// </summary>
		public T CallStatic<T> (string methodName, params object[] args) {
			return (T)(object)new AndroidJavaObject (this + "." + methodName, args);
		}

		public T GetStatic<T> (string fieldName) {
			string field = this + "." + fieldName;
			return typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject (field);
		}
	}
}
