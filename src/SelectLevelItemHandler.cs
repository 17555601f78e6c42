/*
 * Shows one button in the level selector. itemNumber indexes Levels.levelNames, and the label
 * shows itemNumber+1. Start hides the final entry, reads the saved stars and may lock the level.
 * Update sets the star sprites every frame. OnLevelClick loads the level unless it is locked.
 */
using UnityEngine;

public class SelectLevelItemHandler : MonoBehaviour {
	public int itemNumber;

	public UISprite star1;
	public UISprite star2;
	public UISprite star3;
	
	public GameObject lockGameObject;
	
	private UILabel uiLevelNumberLabel;
	
	private bool isLevelLocked;
	
	private int numberOfStars = 2;

	// Use this for initialization
	void Start () {
		uiLevelNumberLabel = gameObject.GetComponentInChildren<UILabel> ();
		uiLevelNumberLabel.text = (itemNumber+1).ToString();
		
		//Hide the last level..
		if (itemNumber > Levels.levelNames.Length-2) {
			// With 11 names, Length-2 is 9, so item 10 (GameCompleted) and anything above it are
			// hidden.
			gameObject.SetActive(false);
		}
		else {
			numberOfStars = PlayerPrefs.GetInt("stars_"+Levels.levelNames[itemNumber]);
			
			if (itemNumber > 0) {
				//Set locked 
				int numberOfStarsInPreviousLevel = PlayerPrefs.GetInt("stars_"+Levels.levelNames[itemNumber-1]);
				
				// A level locks only when it and the previous level both have zero stars. A level
				// that already has stars stays open, and item 0 is never locked.
				if(numberOfStarsInPreviousLevel == 0 && numberOfStars == 0){
					lockGameObject.SetActive(true);
					uiLevelNumberLabel.gameObject.SetActive(false);
					isLevelLocked = true;
				}
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// One "star1" sprite is shown per earned star and "star2" fills the rest. Counts outside
		// 1–3, such as 0, show three "star2".
		if (numberOfStars == 1) {
			star1.spriteName = "star1";
			star2.spriteName = "star2";
			star3.spriteName = "star2";
		}
		else if(numberOfStars == 2){
			star1.spriteName = "star1";
			star2.spriteName = "star1";
			star3.spriteName = "star2";
		}
		else if(numberOfStars == 3){
			star1.spriteName = "star1";
			star2.spriteName = "star1";
			star3.spriteName = "star1";
		}
		else{
			star1.spriteName = "star2";
			star2.spriteName = "star2";
			star3.spriteName = "star2";
		}
	}
	
	public void OnLevelClick(){
		// Setting the shared index lets LoadNextLevel and ReloadLevel continue from this level.
		if (!isLevelLocked) {
			Levels.currentLevelIndex = itemNumber;
			Application.LoadLevel (Levels.levelNames [Levels.currentLevelIndex]);
		}
	}
}
