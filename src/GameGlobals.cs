/*
 * Holds the game's shared state in static fields and runs each level's lifecycle. Setup does its
 * work once, guarded by isSetupCompleted: it counts launches in PlayerPrefs, stores a player ID if
 * there is none, and starts the DeltaDNA SDK. OnLevelStart calls Setup, resets the stars and
 * flags, shows or hides banner ads through OSCommunication, and records missionStarted. A hit that
 * uses up the last star, or a finished mission, sets isGameOver and runs OnGameOver, which keeps
 * the best star count for the level and records a completed or failed event.
 */
using UnityEngine;
using DeltaDNA;

public static class GameGlobals {
	
	public static string gameName = "AsterMaze";
	public static string gameVersion = "1.0.3";
	
	public static bool isDebugEnabled;
	
	public static int numberOfStarsLeft = 3;
	public static bool isGameOver;
	public static bool playerCompletedMission;
	
	public static bool isTutorialFreezeShipActive;
	
	public static bool isTouchDetected;
	
	public static int levelsWithoutShowingAdsCounter = 3;
	
	public static bool showAds = true;
	public static bool isFullScreenAdAvailable;
	
	public static void Setup(){
		if (!isSetupCompleted) {

			// Running in the Windows editor turns on debug output.
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				isDebugEnabled = true;
			}
		
			// Counts launches, because Setup's body runs only on the first call in a process.
			if (PlayerPrefs.HasKey ("numberOfTimesPlayed")) {
				PlayerPrefs.SetInt ("numberOfTimesPlayed", PlayerPrefs.GetInt ("numberOfTimesPlayed") + 1);
			} else {
				PlayerPrefs.SetInt ("numberOfTimesPlayed", 1);
			}
			
			// A missing or too-short ID is replaced by a new GUID, so the ID persists across
			// launches.
			if (PlayerPrefs.GetString("playerUniqueID").Length < 2) {
				PlayerPrefs.SetString("playerUniqueID",System.Guid.NewGuid().ToString());
			}
			
	
			DDNA.Instance.ClientVersion = GameGlobals.gameVersion; 
			DDNA.Instance.StartSDK(
					"YOUR_DELTADNA_ENVIRONMENT_KEY"
				,	"http://collect5411trffc.deltadna.net/collect/api"
				, "http://engage5411trffc.deltadna.net"
				, DDNA.AUTO_GENERATED_USER_ID);
		}
		// This is set after the block, so every later call skips the SDK start.
		isSetupCompleted = true;
	}
	
	
	public static bool isSetupCompleted;
	
	public static void OnLevelStart(){
		Setup ();
		
		// Every level starts with three stars.
		numberOfStarsLeft = 3;
		isGameOver = false;
		playerCompletedMission = false;
		
		// The GameCompleted scene hides the banner, and any other scene shows it at the bottom.
		if (Application.loadedLevelName != "GameCompleted") {
			OSCommunication.FireShowAds ();
			OSCommunication.FireMoveAdsBottom ();
		}
		else{
			OSCommunication.FireHideAds ();
		}
		
		//deltadna
		bool isTutorial = false;
		if (Application.loadedLevelName == "Tutorial") {
			isTutorial = true;
		}
		
		DDNA.Instance.RecordEvent("missionStarted", new DeltaDNA.EventBuilder()
			.AddParam("isTutorial", isTutorial)
			.AddParam ("missionName",Application.loadedLevelName));
	}
	
	public static void OnGameOver(){
		//deltadna
		bool isTutorial = false;
		if (Application.loadedLevelName == "Tutorial") {
			isTutorial = true;
		}
		
		if (playerCompletedMission) {
			
			// The key is "stars_" plus the scene name, and an unsaved key reads as 0. With 2
			// saved, finishing with 3 overwrites it and finishing with 1 keeps 2.
			if(numberOfStarsLeft > PlayerPrefs.GetInt("stars_"+Application.loadedLevelName)){
				PlayerPrefs.SetInt("stars_"+Application.loadedLevelName, numberOfStarsLeft);
				PlayerPrefs.Save();
			}
			
			DDNA.Instance.RecordEvent("missionCompleted", new DeltaDNA.EventBuilder()
				.AddParam("isTutorial", isTutorial)
				.AddParam ("missionName",Application.loadedLevelName));
		}
		else{
			DDNA.Instance.RecordEvent("missionFailed", new DeltaDNA.EventBuilder()
				.AddParam("isTutorial", isTutorial)
				.AddParam ("missionName",Application.loadedLevelName));
		}
	}
	
	public static void OnPlayerCollision(){
		// Starting from 3, the third counted hit brings the count to 0 and ends the game as
		// failed.
		numberOfStarsLeft--;
		if (numberOfStarsLeft <= 0) {
			isGameOver = true;
			playerCompletedMission = false;
			OnGameOver();
		}
	}
	
	public static void OnPlayerCompletedMission(){
		isGameOver = true;
		playerCompletedMission = true;
		OnGameOver();
	}
}
