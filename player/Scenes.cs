// Builds the objects of each scene that the game loads, with their fields wired as the scene holds them.
using System;
using UnityEngine;

/// <summary>
/// Lays out each scene by hand as objects and components, wiring the fields the scripts read.
/// Program hands Build to SceneManager.build.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Called from Engine.Frame after the previous scene's objects are destroyed. Every name in
	/// Levels.levelNames builds the same level layout, and an unknown name leaves the scene empty.
	/// </summary>
	public static void Build (string name) {
		if (name == "Intro") {
			Intro ();
		} else if (name == "MainMenu") {
			MainMenu ();
		} else if (name == "GameCompleted") {
			GameCompleted ();
		} else if (Array.IndexOf (Levels.levelNames, name) >= 0) {
			Level ();
		} else {
			Console.WriteLine ("No scene " + name);
		}
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		// The constructor already adds the object to Engine.objects, so from here on it exists for
		// Find and for the frame loop.
		GameObject o = new GameObject (name);
		o.transform.parent = parent == null ? null : parent.transform;
		// An inactive object and everything under it get no Start or Update and no physics step,
		// and Find and FindGameObjectWithTag skip them.
		o.SetActive (active);
		return o;
	}

	static T Make<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Make (name, parent, active).AddComponent<T> ();
	}

	static UISprite Sprite (string name, string spriteName, GameObject parent = null, bool active = true) {
		UISprite sprite = Make<UISprite> (name, parent, active);
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A tween that waits for Play, unless it starts on its own.
	static T Tween<T> (GameObject o, bool playing = false, Action onFinished = null) where T : UITweener, new() {
		T tween = o.AddComponent<T> ();
		// A disabled tween gets no Start or Update from Engine.Frame until a script enables it.
		tween.enabled = playing;
		tween.onFinished = onFinished;
		return tween;
	}

	static void Intro () {
		Intro intro = Make<Intro> ("Intro");
		// This tween plays at once and calls intro.OnFadeInCompleted when it finishes.
		Tween<TweenColor> (intro.gameObject, true, intro.OnFadeInCompleted);
	}

	static void MainMenu () {
		MainMenuGUIHandler gui = Make<MainMenuGUIHandler> ("GUI");
		gui.audioOnGameObject = Sprite ("AudioOn", "audioOn").gameObject;
		gui.audioOffGameObject = Sprite ("AudioOff", "audioOff", null, false).gameObject;
		gui.moreGameGameObject = Make ("MoreGames");
		gui.uiPanelMainMenu = Make<UIPanel> ("MainMenuPanel");
		// Of the panels, only the main menu starts active. LevelSelectGUIHandler on this inactive
		// panel gets its Start only once the panel is shown.
		gui.uiPanelLevelSelect = Make<UIPanel> ("LevelSelectPanel", null, false);
		gui.uiPanelLevelSelect.gameObject.AddComponent<LevelSelectGUIHandler> ();
		gui.uiPanelMoreGames = Make<UIPanel> ("MoreGamesPanel", null, false);
		gui.uiPanelMoreGamesAndroid = Make<UIPanel> ("MoreGamesAndroidPanel", null, false);
		gui.uiPanelUpdate = Make<UIPanel> ("UpdatePanel", null, false);
		gui.uiPanelRate = Make<UIPanel> ("RatePanel", null, false);
		// One item for each name in Levels.levelNames; the end scene's hides itself.
		for (int i = 0; i < Levels.levelNames.Length; i++) {
			// Names count from 1 and itemNumber from 0: i = 0 gives "Level1" with itemNumber 0.
			string name = "Level" + (i + 1);
			SelectLevelItemHandler item = Make<SelectLevelItemHandler> (name, gui.uiPanelLevelSelect.gameObject);
			item.itemNumber = i;
			// The star sprites start with an empty sprite name, and the lock starts inactive.
			item.star1 = Sprite (name + "Star1", string.Empty, item.gameObject);
			item.star2 = Sprite (name + "Star2", string.Empty, item.gameObject);
			item.star3 = Sprite (name + "Star3", string.Empty, item.gameObject);
			item.lockGameObject = Sprite (name + "Lock", "lock", item.gameObject, false).gameObject;
			Make<UILabel> (name + "Number", item.gameObject);
		}
	}

	static AudioSource Audio (string name, GameObject parent = null) {
		return Make<AudioSource> (name, parent);
	}

	static void Level () {
		// Templates sit under this inactive parent, so they never run or move. Instantiate copies
		// their own active flag, which is true here, and gives the clone no parent, so clones are
		// live.
		GameObject prefabs = Make ("Prefabs", null, false);

		GameObject ship = Make ("Ship");
		// Program.Command finds the ship by this tag for hit and portal.
		ship.tag = "Player";
		ship.AddComponent<Rigidbody2D> ();
		ShipMovement movement = ship.AddComponent<ShipMovement> ();
		// The ship's scale and color tweens start disabled and wait for a script to play them.
		movement.tweenShipScale = Tween<TweenScale> (ship);
		movement.audioSourceEnterPortal = Audio ("EnterPortalSound", ship);
		PlayerInput playerInput = ship.AddComponent<PlayerInput> ();
		ShipCollission collission = ship.AddComponent<ShipCollission> ();
		collission.tweenColor = Tween<TweenColor> (ship);
		collission.audioCollision = Audio ("CollisionSound", ship);
		collission.audioSourceShipExplode = Audio ("ExplodeSound", ship);
		collission.gameObjectShipScrap = Make ("Scrap", prefabs);
		collission.gameObjectShipScrap.AddComponent<Rigidbody2D> ();

		Camera camera = Make<Camera> ("Camera");
		// With a z of -10, the camera stays off the z = 0 plane where the scene's objects are
		// placed.
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.gameObject.AddComponent<CameraFollow> ();

		Make<BackgroundHandler> ("Background").backgroundToSpawn = Make ("Tile", prefabs);

		MovableObstacle obstacle = Make<MovableObstacle> ("Obstacle");
		obstacle.transform.position = new Vector3 (20, 10, 0);
		// Added directly rather than through Tween, this TweenPosition starts enabled.
		obstacle.gameObject.AddComponent<TweenPosition> ();
		obstacle.tweenAmount = new Vector3 (0, 20, 0);
		obstacle.duration = 4;

		GameObject portal = Make ("Portal");
		// The portal command passes this object's Collider2D to the ship's OnTriggerEnter2D.
		portal.tag = "WarpPortal";
		portal.transform.position = new Vector3 (0, 80, 0);
		portal.AddComponent<Collider2D> ();

		InGameGuiHandler gui = Make<InGameGuiHandler> ("GUI");
		gui.uiLabelDebug = Make<UILabel> ("DebugLabel");
		gui.uiContainerReviewApp = Make<UIWidget> ("ReviewApp", null, false);
		gui.uiLabelMissionOver = Make<UILabel> ("MissionOverLabel");
		// This tween waits disabled and starts from (0, 500, 0) once played. When it ends, it
		// calls OnMissionCompletedLabelTweenCompleted.
		gui.tweenPositionMissionOver = Tween<TweenPosition> (gui.uiLabelMissionOver.gameObject, false, gui.OnMissionCompletedLabelTweenCompleted);
		gui.tweenPositionMissionOver.from = new Vector3 (0, 500, 0);
		GameObject endButtons = Make ("EndButtons");
		gui.tweenTransformEndLevelButtons = Tween<TweenTransform> (endButtons);
		gui.uiButtonNextLevel = Make<UIButton> ("NextLevelButton", endButtons);
		gui.uiButtonNextLevelLocked = Make<UIButton> ("NextLevelLockedButton", endButtons, false);
		// Each achieved star's tween is enabled, but its sprite is inactive, so the tween runs
		// only once a script shows the sprite. All three stars use the sprite star1.
		gui.star1Achieved = Tween<TweenScale> (Sprite ("Star1Achieved", "star1", null, false).gameObject, true, gui.OnStarAnimationCompleted).gameObject;
		gui.star2Achieved = Tween<TweenScale> (Sprite ("Star2Achieved", "star1", null, false).gameObject, true, gui.OnStarAnimationCompleted).gameObject;
		gui.star3Achieved = Tween<TweenScale> (Sprite ("Star3Achieved", "star1", null, false).gameObject, true, gui.OnStarAnimationCompleted).gameObject;
		gui.audioSwosh = Audio ("SwoshSound");
		gui.audioMissionCompleted = Audio ("MissionCompletedSound");
		gui.audioMissionFailed = Audio ("MissionFailedSound");

		for (int i = 1; i <= 3; i++) {
			// HUD stars are numbered 1 to 3. Each has a scale tween on itself and a lost-star
			// sound on a child object.
			StarHandler star = Sprite ("HudStar" + i, "star1").gameObject.AddComponent<StarHandler> ();
			star.starNumber = i;
			star.tweenScale = Tween<TweenScale> (star.gameObject);
			star.audioLostStar = Audio ("LostStarSound" + i, star.gameObject);
		}

		TutorialHandler tutorial = Make<TutorialHandler> ("Tutorial");
		// The tutorial gets the same PlayerInput that sits on the ship.
		tutorial.playerInput = playerInput;
		tutorial.turnRightTutorial = Make ("TurnRight", tutorial.gameObject, false);
		tutorial.uiLabelTurnRight = Make<UILabel> ("TurnRightLabel", tutorial.turnRightTutorial);
		tutorial.turnLeftTutorial = Make ("TurnLeft", tutorial.gameObject, false);
		tutorial.uiLabelTurnLeft = Make<UILabel> ("TurnLeftLabel", tutorial.turnLeftTutorial);
		tutorial.uiLabelTutorialDetails = Make<UILabel> ("TutorialDetailsLabel", tutorial.gameObject, false);

		UILabel missionStart = Make<UILabel> ("MissionStartLabel");
		missionStart.text = "Mission Start";
		// The cast lets + join both methods into one delegate. When the tween ends,
		// OnStartMissionTweenCompleted runs first, then OnTutorialTweenCompleted.
		gui.tweenPositionMissionStart = Tween<TweenPosition> (missionStart.gameObject, true, (Action)gui.OnStartMissionTweenCompleted + tutorial.OnTutorialTweenCompleted);
		gui.tweenPositionMissionStart.from = new Vector3 (0, 500, 0);

		Make<UILabel> ("MissionNameLabel").gameObject.AddComponent<SetMissionName> ();
		Make<TakeScreenshot> ("Screenshot");
	}

	static void GameCompleted () {
		// The end scene holds only its GUI script and its review button.
		Make<GameCompletedGUI> ("GUI").uiButtonReview = Make<UIButton> ("ReviewButton");
	}
}
