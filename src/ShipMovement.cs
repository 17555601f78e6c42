/*
 * Flies a 2D ship: each physics step applies clamped steering, thrusts along its facing unless the
 * tutorial freeze is on, and damps overspeed; after a WarpPortal trigger it stops and eases toward
 * the portal.
 */
using UnityEngine;

public class ShipMovement : MonoBehaviour {

	private Rigidbody2D rigidBody2D;
	private float turnSpeed = 300f;
	private float acceleration = 600;
	private float maxVelocity = 100;
	private float inputRotationAmount;
	
	private bool isWarpPortalTriggered = false;
	private Vector3 warpPortalPosition = Vector3.zero;

	public TweenScale tweenShipScale;
	public AudioSource audioSourceEnterPortal;

	void Start() {
		rigidBody2D = GetComponent<Rigidbody2D>();
	}

	void FixedUpdate() {
		if (!isWarpPortalTriggered) {
			rigidBody2D.MoveRotation(rigidBody2D.rotation + inputRotationAmount * turnSpeed * Time.deltaTime);

			if (!GameGlobals.isTutorialFreezeShipActive) {
				rigidBody2D.AddForce(transform.up * acceleration * Time.deltaTime);
			}

			// Squared speed is compared here, so the cap is a speed of 10; each step above it
			// scales velocity by 0.95.
			if (rigidBody2D.velocity.sqrMagnitude > maxVelocity) {
				rigidBody2D.velocity *= .95f;
			}
		} else {
			rigidBody2D.velocity = Vector3.zero;
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, warpPortalPosition, Time.deltaTime * 3f);
		}
	}

	public void Rotate (float amount) {
		inputRotationAmount = Mathf.Clamp(amount, -1f, 1f);		
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "WarpPortal") {
			warpPortalPosition = other.transform.position;

			// Effects and mission completion fire only on the first entry; later portals just
			// retarget the glide.
			if (!isWarpPortalTriggered) {
				tweenShipScale.Play (true);
				audioSourceEnterPortal.Play();
				GameGlobals.OnPlayerCompletedMission();
			}

			isWarpPortalTriggered = true;
		}
	}


}
