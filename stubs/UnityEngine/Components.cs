// Stand-in for the Unity engine's camera, sound, 2D physics, console log and attributes: no renderer, no sound device.
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
	}

	public class AudioSource : Behaviour {
		public void Play () { Debug.Log ("Sound " + gameObject.name); }
		public void PlayDelayed (float delay) { Debug.Log ("Sound " + gameObject.name + " in " + delay + " s"); }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	// Forces change the velocity and the velocity moves the transform, once a frame; no collision detection.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		Vector2 force;
		float torque;

		public float rotation {
			get { return transform.rotation.angle; }
			set { transform.rotation.angle = value; }
		}

		public void MoveRotation (float angle) { rotation = angle; }
		public void AddForce (Vector2 f) { force += f; }
		public void AddTorque (float t) { torque += t; }

		public void AddForceAtPosition (Vector2 f, Vector2 position) {
			AddForce (f);
			AddTorque ((position.x - transform.position.x) * f.y - (position.y - transform.position.y) * f.x);
		}

		/// <summary>
		/// No gravity, drag or mass is applied, unlike Unity's default body, which has gravity
		/// scale 1 and falls.
		/// </summary>
		internal void Step () {
			velocity += force * Time.deltaTime;
			angularVelocity += torque * Time.deltaTime;
			force = new Vector2 ();
			torque = 0;
			transform.position += (Vector3)velocity * Time.deltaTime;
			rotation += angularVelocity * Time.deltaTime;
		}
	}

	public class Collision2D {
	}

	public class Collider2D : Behaviour {
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {}
	}

	public class ExecuteInEditModeAttribute : Attribute {
	}
}
