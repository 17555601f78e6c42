/*
 * Keeps the camera centred on the Player-tagged object and eases its orthographic size toward a
 * value set by the player's speed, held between 15 and 30.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	Vector3 position;
	GameObject target;
	Camera thisCamera;
	Rigidbody2D rigidBodyPlayer;

	// Use this for initialization
	void Start () 
	{
		thisCamera = gameObject.GetComponent<Camera>();

		target = GameObject.FindGameObjectWithTag("Player");
		rigidBodyPlayer = target.GetComponent<Rigidbody2D>();

		// Only x and y follow the target; z keeps the camera's starting depth.
		position.z = transform.position.z;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(target != null)
		{
			position.x = target.transform.position.x;
			position.y = target.transform.position.y;
			transform.position = position;
		}
		if(rigidBodyPlayer != null)
		{
			// The target size is 0.7 times the squared speed, so speed 5 aims at 17.5, closed by a
			// quarter of deltaTime each frame.
			thisCamera.orthographicSize = Mathf.Lerp(thisCamera.orthographicSize,rigidBodyPlayer.velocity.sqrMagnitude*0.7f,
			                                         Time.deltaTime*0.25f);
		}
		thisCamera.orthographicSize = Mathf.Clamp(thisCamera.orthographicSize,15f,30f);
	}
}
