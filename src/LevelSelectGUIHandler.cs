using UnityEngine;

/// <summary>
/// Has no startup or per-frame logic, since both methods are empty.
/// </summary>
public class LevelSelectGUIHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
