using UnityEngine;

public class Intro : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called when the fade-in finishes and goes straight to the main menu.
	/// </summary>
	public void OnFadeInCompleted(){
		Application.LoadLevel("MainMenu");
	}
}
