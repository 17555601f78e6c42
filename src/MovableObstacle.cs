using UnityEngine;

/// <summary>
/// Moves an object from its starting position by tweenAmount over duration seconds. The loop style
/// comes from the TweenPosition settings on the object.
/// </summary>
public class MovableObstacle : MonoBehaviour {

	private TweenPosition tweenPosition;

	public Vector3 tweenAmount;
	public float duration;
	
	// Use this for initialization
	void Start () {
		tweenPosition = gameObject.GetComponent<TweenPosition>();
		tweenPosition.duration = duration;
		// Uses world position, so a parent that moves does not shift the end points.
		tweenPosition.from = transform.position;
		tweenPosition.to = transform.position + tweenAmount;
		tweenPosition.Play(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
