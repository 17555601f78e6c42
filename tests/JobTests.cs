/*
 * Each test runs the game as its own dotnet process through Play.Run, writes a script of commands
 * to its input, and checks the printed log, the show snapshots that Play.Shows cuts out, and the
 * prefs.txt left in the run's folder. Folder(n) gives every run a fresh temporary folder whose
 * prefs unlock grid level n, and Level(n) adds the menu wait and grid clicks that enter it.
 * Running twice in one folder tests what a launch keeps for the next. Play.cs turns off parallel
 * test runs for the whole assembly.
 */
using System.Text.RegularExpressions;
using Xunit;
using static Play;

// One test a job, each played through the player.
public class JobTests {

	/// <summary>
	/// The first show runs at launch and catches the Intro scene. The show after the 1.5 s menu
	/// wait catches MainMenu. The first launch stores a run count of 1 and a 36-character id.
	/// </summary>
	[Fact]
	public void LaunchFadesIntoTheMenuAndCountsEachRun () {
		string dir = Folder ();
		string[] first = Shows (Run (dir, "show\n" + Menu + "show", "--platform", "WindowsEditor"));
		Assert.StartsWith ("Scene Intro", first[0]);
		Assert.StartsWith ("Scene MainMenu", first[1]);
		Assert.Equal ("1", Pref (dir, "numberOfTimesPlayed"));
		string id = Pref (dir, "playerUniqueID");
		Assert.Equal (36, id.Length);

		// This second launch reuses the folder and passes no --platform argument. The count must
		// rise to 2 and the id must stay the same. The platform line is printed only when
		// --platform is given.
		string second = Run (dir, Menu);
		Assert.Contains ("deltaDNA starts, client version 1.0.3", second);
		Assert.DoesNotContain ("Application.platform:", second);
		Assert.Equal ("2", Pref (dir, "numberOfTimesPlayed"));
		Assert.Equal (id, Pref (dir, "playerUniqueID"));
		Assert.Contains ("Application.platform:WindowsEditor", Run (dir, Menu, "--platform", "WindowsEditor"));
	}

	[Fact]
	public void MenuPanelsOpenAndCloseAndTheBackKeyGoesBack () {
		// The script has four show commands but only three shows may print. After closing the rate
		// panel, the third escape is pressed on the bare main menu and quits the game, so the last
		// show never runs.
		string output = Run (Folder (), Menu + "touch 100\nclick GUI OnOpenLevelSelector\nshow\nkey escape\nclick GUI OnOpenMoreGames\nshow\nkey escape\n" +
			"click GUI OnOpenRateGame\nshow\nclick GUI OnCloseMoreGames\nkey escape\nshow");
		string[] shows = Shows (output);
		Assert.Contains ("Native side: HideAds", output);
		Assert.Contains ("Panel LevelSelectPanel", shows[0]);
		Assert.DoesNotContain ("Panel MainMenuPanel", shows[0]);
		Assert.Contains ("Panel MoreGamesPanel", shows[1]);
		Assert.Contains ("Panel RatePanel", shows[2]);
		Assert.DoesNotContain ("Panel MoreGamesPanel", shows[2]);
		Assert.Equal (3, shows.Length);
		Assert.Contains ("Application quits", output);

		Assert.Contains ("Panel MoreGamesAndroidPanel", Run (Folder (), Menu + "click GUI OnOpenMoreGames\nshow", "--platform", "Android"));
		// The touch before entering level 1 switches the tutorial to touch wording. The Substring
		// drops the leading menu wait that Level adds, because Menu already starts this script.
		Assert.Contains ("Label TurnRightLabel: touch to turn", Run (Folder (), Menu + "touch 600\n" + Level (1).Substring (Menu.Length) + "wait 4\nshow"));
	}

	[Fact]
	public void SoundToggleIsSavedAndRestored () {
		string dir = Folder ();
		// One click turns the sound off. The sprite, a volume of 0 at the end of the show, and
		// soundEffects=0 in prefs must all agree.
		string off = Shows (Run (dir, Menu + "click GUI OnAudioOnOff\nshow"))[0];
		Assert.Contains ("Sprite AudioOff: audioOff", off);
		Assert.DoesNotContain ("Sprite AudioOn", off);
		Assert.EndsWith ("volume 0", off);
		Assert.Equal ("0", Pref (dir, "soundEffects"));

		// This relaunch uses the same folder. Its first show comes before any click, so it must
		// show the saved off state. The click afterwards turns the sound back on and stores 1.
		string restored = Shows (Run (dir, Menu + "show\nclick GUI OnAudioOnOff\nshow"))[0];
		Assert.Contains ("Sprite AudioOff: audioOff", restored);
		Assert.EndsWith ("volume 0", restored);
		Assert.Equal ("1", Pref (dir, "soundEffects"));
	}

	[Fact]
	public void AnnouncedUpdateOpensItsPanel () {
		string output = Run (Folder (), Menu + "show\nclick GUI OnUpdate\nshow", "--update", "1.0.4|https://example.com/update");
		string[] shows = Shows (output);
		Assert.Contains ("Panel UpdatePanel", shows[0]);
		Assert.DoesNotContain ("Panel MainMenuPanel", shows[0]);
		Assert.Contains ("Opens URL https://example.com/update", output);
		Assert.Contains ("Panel MainMenuPanel", shows[1]);

		string notNow = Run (Folder (), Menu + "click GUI OnUpdateNotNow\nshow", "--update", "1.0.4|http://example.com/update");
		Assert.DoesNotContain ("Panel UpdatePanel", Shows (notNow)[0]);
		Assert.Contains ("Panel MainMenuPanel", Shows (notNow)[0]);
		Assert.DoesNotContain ("Opens URL", notNow);
		Assert.Contains ("Panel MainMenuPanel", Run (Folder (), Menu + "show"));
	}

	[Fact]
	public void LinksOpenTheirPages () {
		string output = Run (Folder (), Menu + "click GUI OnFaceBook\nclick GUI OnTrafficRace3D2_Click");
		Assert.Contains ("Opens URL https://www.facebook.com/NormeZa.nu", output);
		Assert.Contains ("Opens URL https://www.microsoft.com/en-us/store/apps/traffic-race-3d-2/9wzdncrfj3fc?cid=AsterMaze", output);

		string android = Run (Folder (), Menu + "click GUI OnSuperBounceBallMaze_Click", "--platform", "Android");
		Assert.Contains ("startActivity(android.content.Intent(android.content.Intent.ACTION_VIEW, android.net.Uri.parse(market://details?id=com.normeza.nu.SuperBounceBallMaze&utm_campaign=AsterMaze", android);
		Assert.DoesNotContain ("Opens URL", android);
	}

	[Fact]
	public void RateFromTheMenuAsksByPlatform () {
		string dir = Folder ();
		// On WSAPlayerX64, rating asks the native side for a review and stores ReviewProvided=1.
		// On Android it opens the market page and never requests a review.
		string windows = Run (dir, Menu + "click GUI OnOpenRateGame\nshow\nclick GUI OnRateGame", "--platform", "WSAPlayerX64");
		Assert.Contains ("Panel RatePanel", windows);
		Assert.Contains ("Native side: RequestReview", windows);
		Assert.Equal ("1", Pref (dir, "ReviewProvided"));

		string android = Run (Folder (), Menu + "click GUI OnRateGame", "--platform", "Android");
		Assert.Contains ("android.net.Uri.parse(market://details?id=com.normeza.nu.AsterMaze)", android);
		Assert.DoesNotContain ("RequestReview", android);
	}

	[Fact]
	public void LevelGridShowsStarsLocksAndLoadsUnlockedLevels () {
		string dir = Folder ();
		// Prefs lines are key, tab, value. Two stars on the tutorial unlock level 2 but not level
		// 3.
		System.IO.File.WriteAllText (System.IO.Path.Combine (dir, "prefs.txt"), "stars_Tutorial\t2\n");
		string[] shows = Shows (Run (dir, Menu + "click GUI OnOpenLevelSelector\nwait 0.1\nshow\nclick Level3 OnLevelClick\nwait 0.1\nshow\nclick Level2 OnLevelClick\nwait 0.1\nshow"));
		// With two stars, the first two star sprites are star1 and the third is star2. The grid
		// has no 11th cell. Locked level 3 shows a lock instead of its number, and clicking it
		// stays on MainMenu, while level 2 loads Turn_Right.
		Assert.Contains ("Sprite Level1Star1: star1\nSprite Level1Star2: star1\nSprite Level1Star3: star2\nLabel Level1Number: 1", shows[0]);
		Assert.Contains ("Label Level2Number: 2", shows[0]);
		Assert.DoesNotContain ("Level11", shows[0]);
		Assert.DoesNotContain ("Level2Lock", shows[0]);
		Assert.Contains ("Sprite Level3Lock: lock", shows[0]);
		Assert.DoesNotContain ("Label Level3Number", shows[0]);
		Assert.StartsWith ("Scene MainMenu", shows[1]);
		Assert.StartsWith ("Scene Turn_Right", shows[2]);
	}

	[Fact]
	public void ShipThrustsTurnsAndTheCameraFollows () {
		// Ship gives x, y and speed. The ship first flies straight up with the camera on it at
		// size 15. Holding d moves it right, and touching at 100 bends it back left. After about
		// 25 s its speed is between 9 and 10.5 and the camera has widened to 30.
		string[] shows = Shows (Run (Folder (2), Level (2) + "wait 0.5\nshow\nkey d 0.1\nwait 1\nshow\ntouch 100 0.5\nwait 3\nshow\nwait 20\nshow"));
		float[] straight = Ship (shows[0]), right = Ship (shows[1]), left = Ship (shows[2]), fast = Ship (shows[3]);
		Assert.Equal (0f, straight[0]);
		Assert.True (straight[1] > 0 && straight[2] > 0);
		Assert.Contains ("Camera at 0.00 " + straight[1].ToString ("0.00") + ", size 15.", shows[0]);
		Assert.True (right[0] > 0);
		Assert.True (left[0] < right[0]);
		Assert.InRange (fast[2], 9f, 10.5f);
		Assert.Contains ("size 30.00", shows[3]);
		Assert.Contains ("Tween Obstacle TweenPosition: 1.00", shows[3]);
		Assert.Contains ("objects 25", shows[0]);
	}

	[Fact]
	public void WallHitsCostStarsUntilTheShipBreaks () {
		// There are four hits and four collision sounds, but the stars fall only from 3 to 0. The
		// hit 0.1 s after the first costs nothing, while the hits spaced 2.1 s apart do. At 0
		// stars the ship's body is replaced by 20 Scrap clones and missionFailed is logged.
		string output = Run (Folder (2), Level (2) + "wait 2.1\nhit\nwait 0.1\nshow\nhit\nwait 2.1\nhit\nwait 2.1\nhit\nwait 4\nshow");
		string[] shows = Shows (output);
		Assert.Contains ("Stars left 2", shows[0]);
		Assert.Contains ("Tween HudStar3 TweenScale", shows[0]);
		Assert.DoesNotContain ("Tween HudStar2", shows[0]);
		Assert.Contains ("Tween Ship TweenColor", shows[0]);
		Assert.Equal (4, Count (output, "Sound CollisionSound"));
		Assert.Contains ("Stars left 0", shows[1]);
		Assert.Equal (20, Count (shows[1], "Body Scrap(Clone)"));
		Assert.DoesNotContain ("Body Ship", shows[1]);
		Assert.Contains ("deltaDNA event missionFailed isTutorial=False missionName=Turn_Right", output);

		// A hit in the tutorial plays the sound but keeps all 3 stars.
		string tutorial = Run (Folder (), Level (1) + "wait 2.1\nhit\nshow");
		Assert.Contains ("Sound CollisionSound", tutorial);
		Assert.Contains ("Stars left 3", tutorial);
	}

	[Fact]
	public void PortalCompletesTheMission () {
		string dir = Folder (2);
		// A portal with no hits logs missionStarted and missionCompleted. The ship stops, its
		// scale tween runs to 1.00, and stars_Turn_Right is saved as 3.
		string output = Run (dir, Level (2) + "wait 1\nportal\nwait 2\nshow");
		Assert.Contains ("deltaDNA event missionStarted isTutorial=False missionName=Turn_Right", output);
		Assert.Contains ("deltaDNA event missionCompleted isTutorial=False missionName=Turn_Right", output);
		Assert.Contains ("Tween Ship TweenScale: 1.00", output);
		Assert.Equal (0f, Ship (Shows (output)[0])[2]);
		Assert.Equal ("3", Pref (dir, "stars_Turn_Right"));
	}

	[Fact]
	public void EndOfLevelShowsTheResult () {
		// One hit, then the portal, gives 2 stars and an open next-level button. The ads move to
		// the top, and SetLevelStats posts Turn_Right, grid level 2, as completedLevelNumber=1.
		// Without --platform the game reports LinuxPlayer.
		string output = Run (Folder (2), Level (2) + "wait 2.1\nhit\nwait 1\nportal\nwait 9\nshow");
		string show = Shows (output)[0];
		Assert.Contains ("Label MissionOverLabel: Mission Completed", show);
		Assert.Contains ("Sprite Star2Achieved", show);
		Assert.DoesNotContain ("Star3Achieved", show);
		Assert.Contains ("Tween EndButtons TweenTransform: 1.00", show);
		Assert.Contains ("Shown NextLevelButton", show);
		Assert.DoesNotContain ("NextLevelLockedButton", show);
		Assert.Contains ("Native side: MoveAdsTop\nAdMob banner Bottom hides\nAdMob banner Top shows", output);
		Assert.Matches ("SetLevelStats: gameName=AsterMaze gameVersion=1.0.3 playerUniqueID=\\S{36} completedLevelNumber=1 platform=LinuxPlayer", output);

		// Three spaced hits fail the mission, so the result shows the locked next-level button.
		string failed = Shows (Run (Folder (2), Level (2) + "wait 2.1\nhit\nwait 2.1\nhit\nwait 2.1\nhit\nwait 4\nshow"))[0];
		Assert.Contains ("Label MissionOverLabel: Mission Failed", failed);
		Assert.Contains ("Shown NextLevelLockedButton", failed);
		Assert.Contains ("Tween EndButtons TweenTransform", failed);

		string dir = Folder (5);
		// Completing level 5 on Android offers the review prompt, and "yes" opens the market page
		// and hides it. The second run in the same folder must not offer it again.
		string snake = Run (dir, Level (5) + "portal\nwait 9\nshow\nclick GUI OnReviewAppYes\nshow", "--platform", "Android");
		Assert.Contains ("Shown ReviewApp", Shows (snake)[0]);
		Assert.Contains ("market://details?id=com.normeza.nu.AsterMaze", snake);
		Assert.DoesNotContain ("ReviewApp", Shows (snake)[1]);
		Assert.DoesNotContain ("ReviewApp", Run (dir, Level (5) + "portal\nwait 9\nshow"));
	}

	[Fact]
	public void NextLevelLoadsOnceAndShowsAdsEveryThirdTime () {
		string next = "click GUI OnNextLevel\nwait 0.1\n";
		// The first OnNextLevel has no wait, so two clicks arrive before Turn_Left loads, yet it
		// starts only once. The later loads show one AdMob interstitial before Square and one
		// Unity Ads ad just before Timing_is_everything starts. The restart starts that level a
		// second time.
		string output = Run (Folder (2), Level (2) + "click GUI OnNextLevel\n" + next + next + next + next + next + "click GUI OnRestartLevel\nwait 0.1\nclick GUI OnMainMenu\nwait 0.1\nshow");
		Assert.Equal (1, Count (output, "missionName=Turn_Left"));
		Assert.Equal (1, Count (output, "AdMob interstitial shows"));
		Assert.True (output.IndexOf ("AdMob interstitial shows") < output.IndexOf ("missionName=Square"));
		Assert.Equal (1, Count (output, "Unity Ads shows an ad"));
		Assert.Matches ("Unity Ads shows an ad\n([^\n]*\n){4}deltaDNA event missionStarted isTutorial=False missionName=Timing_is_everything", output);
		Assert.Equal (2, Count (output, "missionStarted isTutorial=False missionName=Timing_is_everything"));
		Assert.StartsWith ("Scene MainMenu", Shows (output)[0]);
	}

	[Fact]
	public void TutorialWalksThroughItsSteps () {
		// The ship stays still for the tutorial's first 1.5 s. Pressing d advances the prompt from
		// the right turn to the left turn, and a advances it to the walls warning. Timed steps
		// follow, and by the last one the ship is moving.
		string[] shows = Shows (Run (Folder (), Level (1) + "wait 1.5\nshow\nwait 2\nshow\nkey d 0.1\nshow\nkey a 0.1\nwait 0.1\nshow\nwait 4\nshow\nwait 4\nshow"));
		Assert.Equal (0f, Ship (shows[0])[2]);
		Assert.Contains ("Label TurnRightLabel: press d to turn", shows[1]);
		Assert.Contains ("Label TurnLeftLabel: press a to turn", shows[2]);
		Assert.Contains ("Label TutorialDetailsLabel: Do not hit the walls!", shows[3]);
		Assert.Contains ("Label TutorialDetailsLabel: Find the Green Portal", shows[4]);
		Assert.Contains ("Label TutorialDetailsLabel: Fly into the portal", shows[5]);
		Assert.True (Ship (shows[5])[2] > 0);

		// Turn_Right has no Tutorial object, so a click aimed at it only prints that the object is
		// missing.
		Assert.Contains ("No object Tutorial", Run (Folder (2), Level (2) + "click Tutorial OnTutorialTweenCompleted"));
	}

	[Fact]
	public void MissionNameShowsTheSceneNameWithSpaces () {
		// Level 7's scene name has underscores, and the label shows them as spaces.
		Assert.Contains ("Label MissionNameLabel: Timing is everything", Run (Folder (7), Level (7) + "show"));
	}

	[Fact]
	public void GameCompletedRatesAndGoesBackToTheMenu () {
		string dir = Folder (10);
		// Folder(10) unlocks the last grid level, and going on from it loads the GameCompleted
		// scene, which logs its own missionStarted. Rating from there on Android opens the market
		// page, hides the button and stores ReviewProvided=1. On IPhonePlayer it asks the native
		// side for a review instead.
		string output = Run (dir, Level (10) + "click GUI OnNextLevel\nwait 0.1\nshow\nclick GUI OnRateGame\nshow\nclick GUI OnMainMenu\nwait 0.1\nshow", "--platform", "Android");
		string[] shows = Shows (output);
		Assert.StartsWith ("Scene GameCompleted", shows[0]);
		Assert.Contains ("deltaDNA event missionStarted isTutorial=False missionName=GameCompleted", output);
		Assert.Contains ("Shown ReviewButton", shows[0]);
		Assert.Contains ("android.net.Uri.parse(market://details?id=com.normeza.nu.AsterMaze)", output);
		Assert.DoesNotContain ("ReviewButton", shows[1]);
		Assert.Equal ("1", Pref (dir, "ReviewProvided"));
		Assert.StartsWith ("Scene MainMenu", shows[2]);

		Assert.Contains ("Native side: RequestReview", Run (Folder (10), Level (10) + "click GUI OnNextLevel\nwait 0.1\nclick GUI OnRateGame", "--platform", "IPhonePlayer"));
	}

	[Fact]
	public void LevelShowsTheBottomBannerAndLoadsTheTopOneHidden () {
		// Starting a level shows the ads at the bottom. The bottom banner loads, and the top one
		// loads and is hidden at once. Restarting destroys the top banner, then the bottom one.
		string output = Run (Folder (2), Level (2));
		Assert.Contains ("Native side: ShowAds\nNative side: MoveAdsBottom", output);
		Assert.Contains ("AdMob banner Bottom loads\nAdMob banner Top loads\nAdMob banner Top hides", output);
		Assert.DoesNotContain ("Bottom hides", output);
		Assert.Contains ("AdMob banner Top destroyed\nAdMob banner Bottom destroyed", Run (Folder (2), Level (2) + "click GUI OnRestartLevel\nwait 0.1"));
	}

	[Fact]
	public void EditorKeyKCapturesAScreenshot () {
		// k saves a time-stamped screenshot only on WindowsEditor. Without that platform it prints
		// nothing about screenshots.
		string output = Run (Folder (2), Level (2) + "key k", "--platform", "WindowsEditor");
		Assert.Matches (@"Screenshot to Assets/screenshots/AsterMaze_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.png\nScreenshot taken!", output);
		Assert.DoesNotContain ("Screenshot", Run (Folder (2), Level (2) + "key k"));
	}
}
