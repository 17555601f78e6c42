/*
 * Runs the tutorial scene as a step sequence on tutorialIndex; in other scenes the object destroys
 * itself. Start sets the freeze flag and starts a once-a-second counter. The first
 * OnTutorialTweenCompleted schedules step 1 two seconds later. Steps 1 and 2 wait for a right turn
 * and then a left turn, judged by the sign of PlayerInput.rotationAmount. Step 3 clears the freeze
 * flag, and steps 3–5 each show a message for a few seconds. StepTutorial advances the step and
 * resets the counter; after step 5 the index is 6 and Update does nothing.
 */
using UnityEngine;

public class TutorialHandler : MonoBehaviour {
	
	
	public GameObject turnRightTutorial;
	public UILabel uiLabelTurnRight;
	
	public GameObject turnLeftTutorial;
	public UILabel uiLabelTurnLeft;
	
	public UILabel uiLabelTutorialDetails;
	
	public PlayerInput playerInput; 
	
	private int tutorialIndex;
	private int secondCounter;
	
	private bool isTutorialIndexStarted;

	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName != "Tutorial") {
			Destroy (this.gameObject);
		} else {
			this.InvokeRepeating ("OnASecondPassed", 1.0f, 1.0f);
			
			GameGlobals.isTutorialFreezeShipActive = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (tutorialIndex == 1) {
			turnRightTutorial.SetActive(true);
			
			if(GameGlobals.isTouchDetected){
				uiLabelTurnRight.text = "touch\nto\nturn";
			}
			else{
				uiLabelTurnRight.text = "press d\nto\nturn";
			}
			
			// A negative rotation is a right turn, because PlayerInput negates the axis and a
			// right-half touch heads toward -1.
			if((playerInput.rotationAmount < 0)){
				turnRightTutorial.SetActive(false);
				
				if(GameGlobals.isTouchDetected){
					uiLabelTurnLeft.text = "touch\nto\nturn";
				}
				else{
					uiLabelTurnLeft.text = "press a\nto\nturn";
				}
				
				StepTutorial();
			}
		} 
		else if (tutorialIndex == 2) {
			turnLeftTutorial.SetActive(true);
			
			if((playerInput.rotationAmount > 0)){
				turnLeftTutorial.SetActive(false);
				StepTutorial();
			}
		}
		else if (tutorialIndex == 3) {
			uiLabelTutorialDetails.gameObject.SetActive(true);
			uiLabelTutorialDetails.text = "Do not hit\nthe walls!";
			
			// This is set on every frame of step 3.
			GameGlobals.isTutorialFreezeShipActive = false;
			
			// After the reset, the counter passes 3 on its fourth tick, which is three to four
			// seconds later depending on where the tick phase falls.
			if(secondCounter > 3){
				uiLabelTutorialDetails.text = string.Empty;
				StepTutorial();
			}
		}
		else if (tutorialIndex == 4) {
			uiLabelTutorialDetails.text = "Find the Green Portal";
			
			if(secondCounter > 3){
				uiLabelTutorialDetails.text = string.Empty;
				StepTutorial();
			}
		}
		//Step 5
		else if (tutorialIndex == 5) {
			uiLabelTutorialDetails.text = "Fly into the portal";
			
			if(secondCounter > 3){
				uiLabelTutorialDetails.text = string.Empty;
				StepTutorial();
			}
		}
	}
	
	private void ActivateTurnTutorial(){
		tutorialIndex = 1;
	}
	
	private void StepTutorial(){
		Utils.DebugLog ("StepTutorial index: " + tutorialIndex);
		Utils.DebugLog ("playerInput.rotationAmount: " + playerInput.rotationAmount);
		
		secondCounter = 0;
		tutorialIndex++;
	}
	
	public void OnTutorialTweenCompleted(){
		//Only invoke time delay on first tween completed..
		if (!isTutorialIndexStarted) {
			// The flag keeps later tween completions from scheduling step 1 again.
			Invoke ("ActivateTurnTutorial", 2.0f);
			isTutorialIndexStarted = true;
		}
	}
	
	private void OnASecondPassed(){
		secondCounter++;
	}
}
