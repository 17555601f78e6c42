/*
 * Runs the main menu scene. On Start it calls GameGlobals.Setup, hides ads, restores the saved
 * sound setting and starts a coroutine that asks a server for an update alert. Each panel switch
 * calls HideAllPanels first, so one panel is shown at a time. In Update, Escape backs out of the
 * open panel or quits from the main menu. The Rate button and two store buttons open store pages
 * through an Android intent on Android and through a URL elsewhere; the other two store buttons
 * always use a URL.
 */
using UnityEngine;
using System.Collections;

public class MainMenuGUIHandler : MonoBehaviour {

	/// <summary>
	/// UpdateAudioGraphics keeps exactly one of these two icons active.
	/// </summary>
	public GameObject audioOnGameObject;
	public GameObject audioOffGameObject;
	
	public GameObject moreGameGameObject;
	
	[Header("Panels")]
	public UIPanel uiPanelMainMenu;
	public UIPanel uiPanelLevelSelect;
	public UIPanel uiPanelMoreGames;
	public UIPanel uiPanelMoreGamesAndroid;
	public UIPanel uiPanelUpdate;
	public UIPanel uiPanelRate;

	// Use this for initialization
	void Start () {
		GameGlobals.Setup ();
		OSCommunication.FireHideAds ();
		
		GetAudioSettings ();
		
		// The coroutine runs alongside the menu, so the update panel can replace whatever panel is
		// open when the reply arrives.
		StartCoroutine ("GetAlertUpdatesCo");
	}
	
	// Update is called once per frame
	void Update () {
		// TutorialHandler reads this flag to choose between touch and keyboard hints.
		if(Input.touchCount > 0)
		{		
			GameGlobals.isTouchDetected = true;
		}
		
		// The main menu quits on Escape, and the level select and more-games panels return to the
		// main menu. The update and rate panels ignore Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			if (uiPanelMainMenu.gameObject.activeInHierarchy){
				Application.Quit();	
			}
			else if(uiPanelLevelSelect.gameObject.activeInHierarchy){
				OnCloseLevelSelector();
			}
			else if(uiPanelMoreGames.gameObject.activeInHierarchy || uiPanelMoreGamesAndroid.gameObject.activeInHierarchy){
				OnCloseMoreGames();
			}
			
		}
		
	}
	
	public void OnOpenLevelSelector(){
		HideAllPanels ();
		uiPanelLevelSelect.gameObject.SetActive (true);
	}
	
	public void OnCloseLevelSelector(){
		HideAllPanels ();
		uiPanelMainMenu.gameObject.SetActive (true);
	}
	
	public void OnOpenMoreGames(){
		HideAllPanels ();
		if (Application.platform == RuntimePlatform.Android) {
			uiPanelMoreGamesAndroid.gameObject.SetActive (true);
		} else {
			uiPanelMoreGames.gameObject.SetActive (true);
		}
	}
	
	public void OnCloseMoreGames(){
		HideAllPanels ();
		uiPanelMainMenu.gameObject.SetActive (true);
	}
	
	public void OnAudioOnOff(){
		// Only an exact zero counts as muted, so any other volume is treated as on and gets muted.
		// The 1 or 0 saved under soundEffects is read back by GetAudioSettings.
		if (AudioListener.volume == 0.0f) {
			AudioListener.volume = 1.0f;
			UpdateAudioGraphics (true);
			PlayerPrefs.SetInt("soundEffects",1);
			PlayerPrefs.Save();
		} else {
			AudioListener.volume = 0.0f;
			UpdateAudioGraphics (false);
			PlayerPrefs.SetInt("soundEffects",0);
			PlayerPrefs.Save();
		}
	}
	
	public void OnFaceBook(){
		Application.OpenURL("https://www.facebook.com/NormeZa.nu");
	}
	
	
	/// <summary>
	/// updateURL stays empty until the coroutine parses a reply.
	/// </summary>
	public void OnUpdate(){
		Application.OpenURL (updateURL);
		HideAllPanels ();
		uiPanelMainMenu.gameObject.SetActive (true);
	}
	
	public void OnUpdateNotNow(){
		HideAllPanels ();
		uiPanelMainMenu.gameObject.SetActive (true);
	}
	
	public void OnOpenRateGame(){
		HideAllPanels ();
		uiPanelRate.gameObject.SetActive (true);
	}
	
	public void OnRateGame(){
		
		// Windows Store builds hand the review to whatever listens on OSCommunication. Android
		// opens this app's market page through Java interop: it builds a Uri, wraps it in an
		// ACTION_VIEW Intent and starts it from Unity's current activity. Other platforms open
		// nothing.
		if (Application.platform == RuntimePlatform.WSAPlayerARM ||
			Application.platform == RuntimePlatform.WSAPlayerX64 ||
			Application.platform == RuntimePlatform.WSAPlayerX86) {
			OSCommunication.FireRequestReview();
		}
		else if (Application.platform == RuntimePlatform.Android){
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "market://details?id=com.normeza.nu.AsterMaze");
			
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject (
				"android.content.Intent", intentClass.GetStatic<string> ("ACTION_VIEW"),
				uriObject);
			
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = 
				unity.GetStatic<AndroidJavaObject> ("currentActivity");
			
			currentActivity.Call ("startActivity", intentObject);
		}
		
		// ReviewProvided is saved on every platform, including those where nothing was opened.
		PlayerPrefs.SetInt ("ReviewProvided", 1);
		PlayerPrefs.Save ();
	}
	
	
	/// <summary>
	/// Every panel this handler switches to must be listed here, or it stays visible behind the
	/// next one.
	/// </summary>
	private void HideAllPanels(){
		uiPanelMainMenu.gameObject.SetActive (false);
		uiPanelLevelSelect.gameObject.SetActive (false);
		uiPanelMoreGames.gameObject.SetActive (false);
		uiPanelUpdate.gameObject.SetActive (false);
		uiPanelMoreGamesAndroid.gameObject.SetActive (false);
		
		uiPanelRate.gameObject.SetActive (false);
	}
	
	private void UpdateAudioGraphics(bool enabled){
		if (enabled) {
			audioOnGameObject.SetActive (true);
			audioOffGameObject.SetActive (false);
		} else {
			audioOnGameObject.SetActive (false);
			audioOffGameObject.SetActive (true);
		}
	}
	
	/// <summary>
	/// Without a saved key, the volume and icons keep their scene defaults.
	/// </summary>
	private void GetAudioSettings(){
		if (PlayerPrefs.HasKey("soundEffects")) {
			if (PlayerPrefs.GetInt("soundEffects") == 1) {
				AudioListener.volume = 1.0f;
				UpdateAudioGraphics (true);
			} else {
				AudioListener.volume = 0.0f;
				UpdateAudioGraphics (false);
			}
		}
	}
	
	
	
	
	
	//***************************************************************
	// UPDATE
	// ******************************************************************
	private string updateURL = string.Empty;
	
	/// <summary>
	/// Posts the game name, version and platform as form fields. The random query value makes each
	/// request URL differ. For a body such as "msg|&lt;url&gt;", the piece after the first bar
	/// becomes updateURL.
	/// </summary>
	IEnumerator GetAlertUpdatesCo() {
		WWWForm form = new WWWForm(); 
		form.AddField( "gameName", GameGlobals.gameName);
		form.AddField( "gameVersion", GameGlobals.gameVersion);
		form.AddField( "platform", Application.platform.ToString());
		
		Utils.DebugLog("Application.platform:" + Application.platform.ToString());
		
		WWW wwwRequest = new WWW("http://www.normeza.nu/API_General.asmx/GetAlertsUpdates?randValue="+Random.Range(0,10000), form);
		// Suspends the coroutine until the request finishes or fails.
		yield return wwwRequest;
		if (string.IsNullOrEmpty(wwwRequest.error)) {
			Utils.DebugLog("WWW GetAlertUpdatesCo Result:" + wwwRequest.text);
			// Matching "|http" guarantees that Split yields at least two pieces, so index 1
			// exists.
			if (wwwRequest.text.Contains("|http")) {
				string[] splitString = wwwRequest.text.Split ('|');
				string url = splitString [1];
				
				// Either scheme shows the update panel. Text after the bar that contains neither
				// scheme is ignored.
				if(url.Contains("http://")){
					updateURL = url;
					Utils.DebugLog ("Parsed URL:" + updateURL);
					HideAllPanels();
					uiPanelUpdate.gameObject.SetActive(true);
					Utils.DebugLog ("Found update!");
				}
				else if(url.Contains("https://")){
					updateURL = url;
					Utils.DebugLog ("Parsed URL:" + updateURL);
					HideAllPanels();
					uiPanelUpdate.gameObject.SetActive(true);
					Utils.DebugLog ("Found update!");
				}
				
			}
			else{
				Utils.DebugLog ("No updates found");
			}
		} else {
			// Errors are only logged, and the menu stays as it is.
			Utils.DebugLog("WWW GetAlertUpdatesCo Error:" + wwwRequest.error);
		}
	}

	/// <summary>
	/// On Android this opens the market page with campaign parameters through an intent. Elsewhere
	/// it opens the web store page.
	/// </summary>
	public void OnTrafficRace3D2_Click(){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "market://details?id=com.normeza.nu.TrafficRace3D2&utm_campaign=AsterMaze&utm_source=AsterMaze&utm_medium=regular&utm_term=na&utm_content=MoreGames");
			
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject (
				"android.content.Intent", intentClass.GetStatic<string> ("ACTION_VIEW"),
				uriObject);
			
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = 
				unity.GetStatic<AndroidJavaObject> ("currentActivity");
			
			currentActivity.Call ("startActivity", intentObject);
		} else {
			Application.OpenURL ("https://www.microsoft.com/en-us/store/apps/traffic-race-3d-2/9wzdncrfj3fc?cid=AsterMaze");
		}
	}
	
	public void OnSuperBounceBallMaze_Click(){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "market://details?id=com.normeza.nu.SuperBounceBallMaze&utm_campaign=AsterMaze&utm_source=AsterMaze&utm_medium=regular&utm_term=na&utm_content=MoreGames");
			
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject (
				"android.content.Intent", intentClass.GetStatic<string> ("ACTION_VIEW"),
				uriObject);
			
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = 
				unity.GetStatic<AndroidJavaObject> ("currentActivity");
			
			currentActivity.Call ("startActivity", intentObject);
		} else {
			Application.OpenURL ("https://www.microsoft.com/en-us/store/p/super-bounce-ball-maze/9nblggh4nc29?cid=AsterMaze");
		}
	}
	
	/// <summary>
	/// This and OnBoiiing_Click open a URL on every platform.
	/// </summary>
	public void OnMissileDash_Click(){
		Application.OpenURL ("https://www.microsoft.com/en-us/store/apps/missile-dash/9nblgggzng1q?cid=AsterMaze");
	}
	
	public void OnBoiiing_Click(){
		Application.OpenURL ("https://www.microsoft.com/en-us/store/apps/boiiing/9wzdncrdqzq0?cid=AsterMaze");
	}
	
}
