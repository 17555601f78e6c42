/*
 * Runs the in-level interface. It starts the level, places two AdMob banners and waits for the
 * shared game-over flag to play the mission-over label, sound and star sequence. Tween callbacks
 * chain the next steps: star animations up to the stars left, then the end buttons and a swap from
 * the bottom banner to the top one. The next level loads once per scene, sometimes after an
 * interstitial.
 */
using UnityEngine;
using System.Collections;

using GoogleMobileAds.Api;

public class InGameGuiHandler : MonoBehaviour {

	public UILabel uiLabelDebug;

	public UIWidget uiContainerReviewApp;
	public UILabel uiLabelMissionOver;
	public UIButton uiButtonNextLevelLocked;
	public UIButton uiButtonNextLevel;
	public TweenPosition tweenPositionMissionOver;

	/// <summary>
	/// Lets the game-over branch in Update run only once per scene.
	/// </summary>
	private bool isGameOverAnimationStarted = false;
	public GameObject star1Achieved;
	public GameObject star2Achieved;
	public GameObject star3Achieved;

	public TweenTransform tweenTransformEndLevelButtons;

	public TweenPosition tweenPositionMissionStart;

	/// <summary>
	/// StartStarAnimation shows star 1 itself, so counting starts at 1.
	/// </summary>
	int starCounter = 1;

	public AudioSource audioSwosh;
	public AudioSource audioMissionCompleted;
	public AudioSource audioMissionFailed;

	// Use this for initialization
	void Start () {
	
		GameGlobals.OnLevelStart();

		// Create a banner at the top and one at the bottom of the screen.
		bannerViewTop = new BannerView(adUnitIdAdMobBanner, AdSize.Banner, AdPosition.Top);
		bannerViewBottom = new BannerView(adUnitIdAdMobBanner, AdSize.Banner, AdPosition.Bottom);
		// Register for ad events.
		bannerViewTop.AdFailedToLoad += BannerView_AdFailedToLoad;
		// Register for ad events.
		bannerViewTop.AdLoaded += BannerView_AdLoaded;

		// Load a banner ad.
		AdRequest.Builder adBuilderBottom = new AdRequest.Builder();
		AdRequest adRequestBottom = adBuilderBottom.Build();
		bannerViewBottom.LoadAd(adRequestBottom);
		
		// Load a banner ad.
		AdRequest.Builder adBuilderTop = new AdRequest.Builder();
		AdRequest adRequestTop = adBuilderTop.Build();
		bannerViewTop.LoadAd(adRequestTop);
		// The top banner loads hidden until the end screen swaps it in for the bottom one.
		bannerViewTop.Hide();

		// Does nothing once the shared interstitial exists, so later level starts reuse it.
		GoogleAdsHandler.InitInterstitialAd();
	}

	// Listen to when the AdMob ad loads to the scene correctly or not
	private void BannerView_AdLoaded(object sender, System.EventArgs e)
	{
		uiLabelDebug.text = "BannerView_AdLoaded";
	}
	private void BannerView_AdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		uiLabelDebug.text = "BannerView_AdFailedToLoad";
	}

	private void HideAdmobAds(){
		bannerViewTop.Hide();
		bannerViewBottom.Hide();
	}

	// Leaving the scene frees both banners, as Start makes new ones on each load.
	void OnDestroy () {
		bannerViewTop.Destroy();
		bannerViewBottom.Destroy();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(GameGlobals.isGameOver && !isGameOverAnimationStarted)
		{
			// On completion the sound plays after 2 s, the first star appears at 4 s, and level
			// stats post in the background.
			if(GameGlobals.playerCompletedMission){
				uiLabelMissionOver.text = "Mission Completed";
				audioMissionCompleted.PlayDelayed(2f);
				Invoke("StartStarAnimation",4f);
				StartCoroutine("ReportLevelCompletedCo");
			}
			else{
				uiLabelMissionOver.text = "Mission Failed";
				audioMissionFailed.PlayDelayed(2f);
			}
			tweenPositionMissionOver.Play(true);
			isGameOverAnimationStarted = true;

			UpdateNextLevelLockedOrNot();

		}

	}

	public void UpdateNextLevelLockedOrNot(){
	
		// With no positive stars count saved under the scene name, the next-level button is
		// swapped for its locked twin. Otherwise the buttons stay as set in the scene.
		if(PlayerPrefs.GetInt("stars_"+Application.loadedLevelName) > 0){
		
		}
		else{
			uiButtonNextLevelLocked.gameObject.SetActive(true);
			uiButtonNextLevel.gameObject.SetActive(false);
		}

	}

	public void StartStarAnimation(){
		star1Achieved.SetActive(true);
	}

	public void StartLevelEndButtonTransform(){
		tweenTransformEndLevelButtons.Play(true);
	}

	public void OnRestartLevel(){

		HideAdmobAds();

		Levels.ReloadLevel();
	}

	public void OnMissionCompletedLabelTweenCompleted(){

		// Only a failed mission brings in the end buttons here; after a completion the star chain
		// does it.
		if(!GameGlobals.playerCompletedMission){
			OSCommunication.FireMoveAdsTop();
			bannerViewBottom.Hide();
			bannerViewTop.Show();
			
			Invoke("StartLevelEndButtonTransform",1f);
		}
	}

	public void OnStarAnimationCompleted(){


		// With numberOfStarsLeft 3, the end of star 1 raises the counter to 2 and shows star 2,
		// star 2 gives 3 and shows star 3, and the end of star 3 takes the else branch. With 1,
		// the first call ends the sequence.
		if(starCounter < GameGlobals.numberOfStarsLeft){
			starCounter++;
		}
		else{

			Invoke("StartLevelEndButtonTransform",1f);	

			// The review prompt shows only after the level named Snake, and only if it has never
			// been answered.
			if(Application.loadedLevelName == "Snake" && !PlayerPrefs.HasKey("ReviewProvided")){

				uiContainerReviewApp.gameObject.SetActive(true);
			}


			OSCommunication.FireMoveAdsTop();
			bannerViewBottom.Hide();
			bannerViewTop.Show();



		}



		if(starCounter == 2){
			star2Achieved.SetActive(true);
		}
		else if(starCounter == 3){
			star3Achieved.SetActive(true);
		}

	}

	public void OnStartMissionTweenCompleted(){
		Invoke("MoveStartMissionTextOut",1f);
	}

	void MoveStartMissionTextOut(){
		tweenPositionMissionStart.Play(false);
	}



	public void OnNextLevel(){



		// Every call after the first does nothing, because the flag is set on the way out and
		// resets only with a new scene.
		if(!loadingNextLevelStarted){

			GameGlobals.levelsWithoutShowingAdsCounter++;

			Utils.DebugLog("Loading next level: "+Levels.levelNames[Levels.currentLevelIndex]+" index: "+Levels.currentLevelIndex.ToString());

			HideAdmobAds();

			Utils.DebugLog("No Google Full screen ad loaded, go for unity instead!");
			
			
			// An ad is tried only past level index 1 and once the counter exceeds 2. After a reset
			// to 0, presses make 1, 2, 3, and only the third qualifies.
			if(Levels.currentLevelIndex > 1){
				
				//Check if enough levels played after last ad has show
				if(GameGlobals.levelsWithoutShowingAdsCounter > 2){
					
					
					// Show Google Ad, if it's not loaded probably due to no internet, then show unity ad as fall back and request new google ad
					if(GoogleAdsHandler.IsInterstitialAdAvailable()){
						
						HideAdmobAds();
												
						GameGlobals.levelsWithoutShowingAdsCounter = 0;
						
						// The counter resets only when an ad is actually shown.
						GoogleAdsHandler.ShowInterstitialAd();
						
						Levels.LoadNextLevel();
						
					}
					else{ // If google ad not loaded yet, show unity ad instead and prepare again new google ad
						// Falls back to a Unity ad and asks AdMob for a new load. If neither ad is
						// ready, the counter stays high, so the next press tries again.
						if(UnityEngine.Advertisements.Advertisement.IsReady()){
						
							HideAdmobAds();
							
							GameGlobals.levelsWithoutShowingAdsCounter = 0;
							GoogleAdsHandler.InterstitialAdRequestNewAd();
							UnityEngine.Advertisements.Advertisement.Show();
							Levels.LoadNextLevel();
							
						}
						else{
						
							Levels.LoadNextLevel();
							
						}
						
					}
					
				}
				else{
					Levels.LoadNextLevel();
				}
				
				
			}
			else{
				
				Levels.LoadNextLevel();
				
			}
			
		}

		loadingNextLevelStarted = true;
	}

	public void OnMainMenu(){

		HideAdmobAds();

		Application.LoadLevel("MainMenu");
	}

	public void OnReviewAppYes(){

		// Same platform split as GameCompletedGUI's review, except other platforms open a survey
		// page.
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
		else{
			Application.OpenURL("https://sv.surveymonkey.com/r/FQM5GWS");
		}
		
		// Yes and No both set ReviewProvided, so the prompt does not return.
		PlayerPrefs.SetInt("ReviewProvided",1);
		uiContainerReviewApp.gameObject.SetActive(false);
		
	}



	public void OnReviewAppNo(){
		PlayerPrefs.SetInt("ReviewProvided",1);
		uiContainerReviewApp.gameObject.SetActive(false);
		
	}

	/// <summary>
	/// Posts the game name, version, stored player ID, level index and platform, with a random
	/// query value from 0 to 9999. The coroutine only waits for the request and reads no result.
	/// </summary>
	IEnumerator ReportLevelCompletedCo()
	{


		WWWForm form = new WWWForm();
		form.AddField( "gameName", GameGlobals.gameName);
		form.AddField( "gameVersion", GameGlobals.gameVersion );
		form.AddField( "playerUniqueID", PlayerPrefs.GetString("playerUniqueID"));
		form.AddField("completedLevelNumber", Levels.currentLevelIndex );
		form.AddField("platform", Application.platform.ToString());
		
		WWW wwwRequest = new WWW("http://www.normeza.example/API_General.asmx/SetLevelStats?randValue="+Random.Range(0,10000), form );
		yield return wwwRequest;
	}

	private BannerView bannerViewTop;
	private BannerView bannerViewBottom;

	private string adUnitIdAdMobBanner = "ca-app-pub-0000000000000000/1111111111";
	
	private bool loadingNextLevelStarted = false;

}
