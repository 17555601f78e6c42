/*
 * Static helpers: logging that prints only when the global debug flag is on, and a random callsign
 * picker.
 */
using UnityEngine;

public static class Utils {
	
	public static void DebugLog(string log){
		if (GameGlobals.isDebugEnabled == true) {
			Debug.Log(log);
		}
	}

	public static void DebugLogError(string log){
		if (GameGlobals.isDebugEnabled == true) {
			Debug.LogError(log);
		}
	}
	
	
	public static string CreateRandomName() {
		
		string[] possibleNames = { "Maverick", "Iceman", "Goose", "Viper", "Jester", "Cougar", "Wolfman", "Slider", "Stinger",
			"Merlin", "Hollywood", "Sundown", "Chipper", "Ghostrider", "Voodoo", "Charlie", "Blade", "TEX", "Rat", "Tombstone",
			"Wizard", "Heater" };
		
		// Random.Range with int bounds excludes the max, so every index from 0 to Length-1 is
		// possible.
		return possibleNames[Random.Range(0, possibleNames.Length)];
	}
}
