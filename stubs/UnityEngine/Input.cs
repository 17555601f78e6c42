// Stand-in for the Unity engine's input and screen: the player sets the held key and the touch.
namespace UnityEngine {

	public static class Input {
		public static string key;
		public static int keyFrame;
		public static bool touching;
		public static float touchX;
		public static int touchFrame;

		// From held a/d or arrow keys.
		public static float GetAxis (string axisName) {
			return key == "d" || key == "right" ? 1f : key == "a" || key == "left" ? -1f : 0f;
		}

		public static bool GetKeyDown (string name) { return key == name && keyFrame == Time.frameCount; }
		public static bool GetKeyDown (KeyCode code) { return GetKeyDown (code.ToString ().ToLower ()); }

		public static int touchCount { get { return touching ? 1 : 0; } }

		public static Touch GetTouch (int index) {
			return new Touch { position = new Vector2 (touchX, 0), phase = touchFrame == Time.frameCount ? TouchPhase.Began : TouchPhase.Stationary };
		}
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public static class Screen {
		public static int width = 800;
	}
}
