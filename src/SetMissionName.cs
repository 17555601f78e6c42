using UnityEngine;

public class SetMissionName : MonoBehaviour {

	private UILabel uiLabelMissionName;

	// Use this for initialization
	void Start () {
		uiLabelMissionName = gameObject.GetComponent<UILabel> ();
		// Scene names double as display names, so "Mini_Maze" shows as "Mini Maze".
		uiLabelMissionName.text = Application.loadedLevelName.Replace ('_', ' ');
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
