/*
 * Handles ship hits with a two-second slack window. Every collision plays a sound, but only a hit
 * more than colliderSlackTime after the last counted one costs a star (outside Tutorial), restarts
 * the color flash and records its time. When no stars remain, it spawns 20 scrap pieces in a ring,
 * plays the explosion and destroys the ship. Update stops the flash once the window ends.
 */
using UnityEngine;

public class ShipCollission : MonoBehaviour {
	
	private float colliderSlackTime = 2.0f;
	/// <summary>
	/// Time.time counts from app start, so hits in its first two seconds fall inside the slack
	/// window.
	/// </summary>
	private float lastCollision = 0.0f;
	
	public TweenColor tweenColor;

	public AudioSource audioCollision;
	
	public GameObject gameObjectShipScrap;
	
	public AudioSource audioSourceShipExplode;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - lastCollision > colliderSlackTime) {
			tweenColor.enabled = false;
		}
	}
	
	
	void OnCollisionEnter2D(Collision2D collision2D){
		
		audioCollision.Play ();
		
		if (Time.time - lastCollision > colliderSlackTime){
			Utils.DebugLog("Collision detected, no slack");
			if(Application.loadedLevelName != "Tutorial"){
				GameGlobals.OnPlayerCollision();
			}
			
			tweenColor.enabled = true;
			tweenColor.ResetToBeginning();
			tweenColor.Play(true);
			
			
			int numberOfScraps = 20;
			float rotationAngle = 0;
			// 360/20 gives 18 degrees between pieces. The direction is (sin, cos), so angle 0
			// points along +y and 90 along +x.
			float rotationStep = 360f/numberOfScraps;
			int force = 100;
			
			float scrapForce = 1.0f;
			
			#region Spawn scrap
			// This runs after OnPlayerCollision, so the hit that takes the last star is the one
			// that explodes the ship.
			if (GameGlobals.numberOfStarsLeft <= 0) {
				for (int i = 0; i < numberOfScraps; i++) {
					
					GameObject gameObjectScrap = (GameObject)Instantiate (gameObjectShipScrap, transform.position, Quaternion.identity);
					
					Rigidbody2D rigidBodyScrap = gameObjectScrap.GetComponent<Rigidbody2D> ();
					
					gameObjectScrap.transform.localScale = new Vector3 (Random.Range (0.3f, 0.1f), Random.Range (0.9f, 0.2f), Random.Range (0.7f, 0.4f));
					
					scrapForce = Random.Range (1.0f,2.0f);
					// The push magnitude is 100 times a random 1–2, so it lies between 100 and
					// 200.
					rigidBodyScrap.AddForceAtPosition (new Vector2 (Mathf.Sin (rotationAngle * Mathf.Deg2Rad), Mathf.Cos (rotationAngle * Mathf.Deg2Rad)) * force * scrapForce, gameObjectScrap.transform.position);
					
					rigidBodyScrap.AddTorque (Random.Range (-100, 100));
					
					rotationAngle += rotationStep;
				}
				
				audioSourceShipExplode.Play ();
				Destroy (this.gameObject);
			}
			
			#endregion
			
			lastCollision = Time.time;
		}
		else{
			Utils.DebugLog("Collision detected, during slack");
		}
	}
	
}
