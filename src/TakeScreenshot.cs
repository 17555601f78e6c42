/*
 * In the Windows editor, pressing K saves a PNG named with the game name and a timestamp under the
 * project's screenshots folder.
 */
using UnityEngine;
using System;

public class TakeScreenshot : MonoBehaviour {

	void Start () {
	
	}
	
	void LateUpdate () {

		if (Input.GetKeyDown("k") && Application.platform == RuntimePlatform.WindowsEditor) {
			Application.CaptureScreenshot(Application.dataPath + "/screenshots/" + GameGlobals.gameName + "_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png");
			Utils.DebugLog ("Screenshot taken!");
		}
	
	}
}
