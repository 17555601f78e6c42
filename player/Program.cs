// The game's start: does the engine's part for the scripts. It plays the native side, builds the scenes and
// turns typed commands into input and frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program {

	static void Main (string[] args) {
		// Invariant culture makes float.Parse read "0.5" and ToString ("0.00") write a dot,
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Arguments are read as flag-value pairs: an unknown flag is skipped, and a last flag with
		// no value after it is ignored.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--platform") {
				Application.platform = Enum.Parse<RuntimePlatform> (args[i + 1]);
			} else if (args[i] == "--update") {
				WebApi.update = args[i + 1];
			}
		}
		// Each static event of OSCommunication gets a handler that prints its name, so the
		// scripts' calls to the native side show on the console. Each event must be of type
		// EventHandler for this cast to fit.
		foreach (var e in typeof(OSCommunication).GetEvents ()) {
			e.AddEventHandler (null, (EventHandler)((sender, a) => Console.WriteLine ("Native side: " + e.Name)));
		}
		// This hook is set before the first frame because Engine.Frame builds any pending scene
		// through it.
		UnityEngine.SceneManagement.SceneManager.build = Scenes.Build;
		// LoadLevel only marks Intro as pending. The frame that follows builds it and runs its
		// first Start and Update.
		Application.LoadLevel ("Intro");
		Engine.Frame ();
		string line;
		// The loop stops on the quit command, on Application.Quit from a script, or at the end of
		// input. Prefs are written once afterwards.
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
		}
		PlayerPrefs.Save ();
	}

	static void Run (string[] words, int index) {
		// Seconds become frames at 60 a second, rounded: "0.5" gives 30 frames, no count gives 1,
		// and 0 or a negative count still runs one frame through Math.Max.
		int frames = words.Length > index ? (int)Math.Round (float.Parse (words[index]) * 60) : 1;
		for (int i = 0; i < Math.Max (frames, 1) && !Application.quit; i++) {
			Engine.Frame ();
		}
	}

	static void Command (string[] words) {
		GameObject ship = GameObject.FindGameObjectWithTag ("Player");
		switch (words.FirstOrDefault ()) {
		case "wait":
			Run (words, 1);
			break;
		case "key":
			Input.key = words[1];
			// This is set to the next frame number because Frame increments frameCount before
			// scripts run. GetKeyDown is then true only in the first frame of Run, while the key
			// stays held for GetAxis until Run ends.
			Input.keyFrame = Time.frameCount + 1;
			Run (words, 2);
			Input.key = null;
			break;
		case "touch":
			Input.touching = true;
			Input.touchX = float.Parse (words[1]);
			// The timing matches key: the touch is Began in the first frame and Stationary after,
			// until Run returns.
			Input.touchFrame = Time.frameCount + 1;
			Run (words, 2);
			Input.touching = false;
			break;
		case "click":
			GameObject target = GameObject.Find (words[1]);
			if (target) {
				target.SendMessage (words[2]);
			} else {
				Console.WriteLine ("No object " + words[1]);
			}
			break;
		case "hit":
		case "portal":
			if (ship) {
				if (words[0] == "hit") {
					ship.SendMessage ("OnCollisionEnter2D", new Collision2D ());
				} else {
					ship.SendMessage ("OnTriggerEnter2D", GameObject.FindGameObjectWithTag ("WarpPortal").GetComponent<Collider2D> ());
				}
			} else {
				Console.WriteLine ("No ship");
			}
			break;
		case "show":
			Show ();
			break;
		case "quit":
			Application.quit = true;
			break;
		case null:
			break;
		default:
			Console.WriteLine ("Commands: wait SECONDS, key NAME [SECONDS], touch X [SECONDS], click OBJECT METHOD, hit, portal, show, quit");
			break;
		}
	}

	static string At (Component c) {
		return " at " + c.transform.position.x.ToString ("0.00") + " " + c.transform.position.y.ToString ("0.00");
	}

	static void Show () {
		Console.WriteLine ("Scene " + Application.loadedLevelName + ", objects " + Engine.objects.Count (o => o.activeInHierarchy));
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			foreach (Component c in o.components) {
				if (c is UIPanel) {
					Console.WriteLine ("Panel " + o.name);
				} else if (c is UILabel) {
					Console.WriteLine ("Label " + o.name + ": " + ((UILabel)c).text.Replace ('\n', ' '));
				} else if (c is UISprite) {
					Console.WriteLine ("Sprite " + o.name + ": " + ((UISprite)c).spriteName);
				} else if (c is UIButton || c.GetType () == typeof(UIWidget)) {
					Console.WriteLine ("Shown " + o.name);
				} else if (c is UITweener && ((UITweener)c).tweenFactor > 0) {
					Console.WriteLine ("Tween " + o.name + " " + c.GetType ().Name + ": " + ((UITweener)c).tweenFactor.ToString ("0.00"));
				} else if (c is Camera) {
					Console.WriteLine ("Camera" + At (c) + ", size " + ((Camera)c).orthographicSize.ToString ("0.00"));
				} else if (c is Rigidbody2D) {
					Console.WriteLine ("Body " + o.name + At (c) + ", speed " + ((Rigidbody2D)c).velocity.magnitude.ToString ("0.00"));
				}
			}
		}
		Console.WriteLine ("Stars left " + GameGlobals.numberOfStarsLeft + ", volume " + AudioListener.volume);
	}
}
