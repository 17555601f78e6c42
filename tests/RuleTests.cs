/*
 * Calls the game's scripts in this process instead of through the game process. Each test gets a
 * new instance with its own prefs file, captured console output and "Square" as the loaded level.
 * Static state such as GameGlobals lasts across tests, so tests detach their handlers and clear
 * what they set.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, called in this process as the scripts call them.
public class RuleTests {
	/// <summary>
	/// CallsForCallers compares the whole captured text, so each instance must start with an empty
	/// writer.
	/// </summary>
	StringWriter console = new StringWriter ();
	string prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");

	public RuleTests () {
		PlayerPrefs.Open (prefs);
		Console.SetOut (console);
		Application.loadedLevelName = "Square";
	}

	[Fact]
	public void BestStarCountIsKeptAndNeverLowered () {
		// Completing with 1 star left keeps the stored 2, and completing with 3 raises it. The
		// count is read back after opening the same file again.
		PlayerPrefs.SetInt ("stars_Square", 2);
		GameGlobals.numberOfStarsLeft = 1;
		GameGlobals.OnPlayerCompletedMission ();
		Assert.Equal (2, PlayerPrefs.GetInt ("stars_Square"));
		GameGlobals.numberOfStarsLeft = 3;
		GameGlobals.OnPlayerCompletedMission ();
		Assert.True (GameGlobals.playerCompletedMission);
		Assert.Equal ("missionCompleted isTutorial=False missionName=Square", DeltaDNA.DDNA.Instance.events.Last ());
		PlayerPrefs.Open (prefs);
		Assert.Equal (3, PlayerPrefs.GetInt ("stars_Square"));
	}

	[Fact]
	public void EndSceneHidesTheAdsAndLevelsShowThemAtTheBottom () {
		string seen = string.Empty;
		// In a level, start shows the ads and moves them to the bottom, while in GameCompleted it
		// hides them. Each start also resets the stars to 3.
		EventHandler hide = (s, e) => seen += "hide ", show = (s, e) => seen += "show ", bottom = (s, e) => seen += "bottom ";
		OSCommunication.HideAds += hide;
		OSCommunication.ShowAds += show;
		OSCommunication.MoveAdsBottom += bottom;
		GameGlobals.OnLevelStart ();
		Application.loadedLevelName = "GameCompleted";
		GameGlobals.OnLevelStart ();
		OSCommunication.HideAds -= hide;
		OSCommunication.ShowAds -= show;
		OSCommunication.MoveAdsBottom -= bottom;
		Assert.Equal ("show bottom hide ", seen);
		Assert.Equal (3, GameGlobals.numberOfStarsLeft);
	}

	[Fact]
	public void FullScreenAdFlagIsClearedOnlyWhenTheNativeSideListens () {
		// Firing with no listener leaves the flag set. Only a listened-to firing clears it.
		OSCommunication.FullScreenAdAvailable ();
		OSCommunication.FireShowFullScreenAd ();
		Assert.True (GameGlobals.isFullScreenAdAvailable);
		bool shown = false;
		EventHandler listener = (s, e) => shown = true;
		OSCommunication.ShowFullScreenAd += listener;
		OSCommunication.FireShowFullScreenAd ();
		OSCommunication.ShowFullScreenAd -= listener;
		Assert.True (shown);
		Assert.False (GameGlobals.isFullScreenAdAvailable);
	}

	[Fact]
	public void InterstitialIsMadeOnceAndShownOnlyWhenLoaded () {
		// Clearing the static first forces a fresh ad. A second init keeps the same object, and
		// two show calls print one show and leave the ad unavailable.
		GoogleAdsHandler.interstitialAd = null;
		GoogleAdsHandler.InitInterstitialAd ();
		GoogleMobileAds.Api.InterstitialAd ad = GoogleAdsHandler.interstitialAd;
		GoogleAdsHandler.InitInterstitialAd ();
		Assert.Same (ad, GoogleAdsHandler.interstitialAd);
		Assert.True (GoogleAdsHandler.IsInterstitialAdAvailable ());
		GoogleAdsHandler.ShowInterstitialAd ();
		GoogleAdsHandler.ShowInterstitialAd ();
		Assert.False (GoogleAdsHandler.IsInterstitialAdAvailable ());
		Assert.Equal (1, Play.Count (console.ToString (), "AdMob interstitial shows"));
	}

	[Fact]
	public void CallsForCallers () {
		// The result is a zero-based index: Snake, grid level 5, gives 4, and an unknown name
		// gives -1. Index 3 therefore loads Snake next.
		Assert.Equal (4, Levels.GetLevelNumber ("Snake"));
		Assert.Equal (-1, Levels.GetLevelNumber ("Snakes"));
		Levels.currentLevelIndex = 3;
		Levels.LoadNextLevel ();
		Assert.Equal ("Snake", UnityEngine.SceneManagement.SceneManager.pending);
		UnityEngine.SceneManagement.SceneManager.pending = null;

		// 500 draws are taken so that both names are very likely to appear.
		string[] names = Enumerable.Range (0, 500).Select (i => Utils.CreateRandomName ()).ToArray ();
		Assert.Contains ("Maverick", names);
		Assert.Contains ("Heater", names);
		GameGlobals.isDebugEnabled = false;
		Utils.DebugLog ("hidden");
		GameGlobals.isDebugEnabled = true;
		Utils.DebugLog ("shown");
		GameGlobals.isDebugEnabled = false;
		Assert.Equal ("shown" + Environment.NewLine, console.ToString ());
	}

	[Fact]
	public void UpdateCheckThatFailsLeavesTheMenu () {
		// The set error makes the update check fail. Even with an update announced, after two
		// frames the menu must keep its main panel and show no update panel.
		UnityEngine.SceneManagement.SceneManager.build = Scenes.Build;
		WebApi.update = "1.0.4|https://example.com/update";
		WebApi.error = "offline";
		Application.LoadLevel ("MainMenu");
		Engine.Frame ();
		Engine.Frame ();
		WebApi.update = WebApi.error = null;
		Assert.True (GameObject.Find ("MainMenuPanel"));
		Assert.False (GameObject.Find ("UpdatePanel"));
	}
}
