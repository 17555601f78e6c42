using UnityEngine;

/// <summary>
/// Each star icon shrinks once, when the remaining star count drops below its starNumber. For
/// example, starNumber 3 plays at 2 left.
/// </summary>
public class StarHandler : MonoBehaviour {

	public TweenScale tweenScale;
	public int starNumber = 1;

	public AudioSource audioLostStar;
	
	/// <summary>
	/// Ensures the tween and sound play only once, because the condition stays true on every later
	/// frame.
	/// </summary>
	private bool isTweenStarted;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (GameGlobals.numberOfStarsLeft < starNumber && !isTweenStarted) {
			tweenScale.Play(true);
			isTweenStarted = true;
			
			audioLostStar.PlayDelayed(0.2f);
		}
	}
}
