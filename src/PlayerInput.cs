/*
 * Turns the ship each frame through ShipMovement.Rotate. The horizontal axis is negated, so
 * pressing right gives a negative rotation. When the axis is exactly zero, the first touch steers
 * instead: the right half of the screen turns toward -1 and the left half toward +1.
 * TutorialHandler reads rotationAmount.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour {

	private ShipMovement shipMovement;
	public float rotationAmount;
	
	// Use this for initialization
	void Start () {
		shipMovement = GetComponent<ShipMovement> ();
	}
	
	// Update is called once per frame
	void Update () {
		rotationAmount = -Input.GetAxis ("Horizontal");
		shipMovement.Rotate (rotationAmount);
		
		if (Input.GetAxis("Horizontal") == 0.0f && Input.touchCount>0) {
			Touch touch = Input.GetTouch(0);
			if(touch.phase != TouchPhase.Canceled && (Input.GetTouch(0).phase != TouchPhase.Ended)){
				
				
				if(Input.GetTouch(0).position.x > Screen.width * 0.5f){
					rotationAmount = Mathf.Lerp(rotationAmount, -1.0f, Time.deltaTime * 30.0f);
					shipMovement.Rotate (rotationAmount);
				}
				else{
					rotationAmount = Mathf.Lerp(rotationAmount, 1.0f, Time.deltaTime * 30.0f);
					shipMovement.Rotate (rotationAmount);
				}
			}
		}
		
	}
}
