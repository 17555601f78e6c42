// Stand-in for the game maker's web API: answers GetAlertsUpdates and keeps what SetLevelStats posts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class WebApi {
	// "version|URL" of an update to announce; none when null.
	public static string update;
	// When set, every request fails with it.
	public static string error;
	public static List<string> levelStats = new List<string> ();

	public static string Answer (string url, WWWForm form, out string failure) {
		failure = error;
		string fields = string.Join (" ", form.fields.Select (f => f.Key + "=" + f.Value));
		Debug.Log ("Web API " + url.Split ('?')[0] + ": " + fields);
		if (error != null) {
			return string.Empty;
		}
		if (url.Contains ("/SetLevelStats")) {
			levelStats.Add (fields);
		} else if (url.Contains ("/GetAlertsUpdates")) {
			return update ?? string.Empty;
		} else {
			failure = "404 Not Found";
		}
		return string.Empty;
	}
}
