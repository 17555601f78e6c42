/*
 * Drives the game-completed screen. On start it records a missionStarted analytics event with the
 * loaded level's name. Its button handlers either open a store review and hide the review button,
 * or return to the main menu.
 */
using UnityEngine;

public class GameCompletedGUI : MonoBehaviour {

	public UIButton uiButtonReview;

	// Use this for initialization
	void Start () 
	{
		DeltaDNA.DDNA.Instance.RecordEvent("missionStarted", new DeltaDNA.EventBuilder()
		                                                     .AddParam("isTutorial", false)
		                                                     .AddParam("missionName", Application.loadedLevelName));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnRateGame(){

		// iOS, tvOS and Windows Phone ask OSCommunication for a native review. Android starts an
		// ACTION_VIEW intent for the store page from Unity's current activity.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.tvOS || 
		   Application.platform == RuntimePlatform.WP8Player){

			OSCommunication.FireRequestReview();
		}
		else if(Application.platform == RuntimePlatform.Android){
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "market://details?id=com.normeza.nu.AsterMaze");
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent", intentClass.GetStatic<string>("ACTION_VIEW"), uriObject );
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity",intentObject);
		}

		// The ReviewProvided flag is saved on every platform, even ones with no review branch, and
		// the in-level prompt checks this key.
		PlayerPrefs.SetInt("ReviewProvided",1); PlayerPrefs.Save();
		uiButtonReview.gameObject.SetActive(false);
	}

	public void OnMainMenu(){
		Application.LoadLevel("MainMenu");
	}

}
