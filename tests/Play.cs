using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game through the player, in a folder of its own that keeps the prefs file.
public static class Play {
	public const string Menu = "wait 1.5\n";

	// From the menu into the level with that number in the grid.
	public static string Level (int number) {
		return Menu + "click GUI OnOpenLevelSelector\nwait 0.1\nclick Level" + number + " OnLevelClick\nwait 0.1\n";
	}

	// A new folder; its prefs unlock the level with that number.
	public static string Folder (int unlocked = 1) {
		string dir = Path.Combine (Path.GetTempPath (), "player-" + Guid.NewGuid ());
		Directory.CreateDirectory (dir);
		if (unlocked > 1) {
			File.WriteAllText (Path.Combine (dir, "prefs.txt"), "stars_" + Levels.levelNames[unlocked - 2] + "\t1\n");
		}
		return dir;
	}

	public static string Run (string dir, string commands, params string[] args) {
		ProcessStartInfo start = new ProcessStartInfo ("dotnet") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add (Path.Combine (AppContext.BaseDirectory, "player.dll"));
		args.ToList ().ForEach (start.ArgumentList.Add);
		using (Process process = Process.Start (start)) {
			process.StandardInput.Write (commands);
			process.StandardInput.Close ();
			string output = process.StandardOutput.ReadToEnd ();
			process.WaitForExit ();
			return output;
		}
	}

	public static string Pref (string dir, string key) {
		return File.ReadAllLines (Path.Combine (dir, "prefs.txt")).Select (l => l.Split ('\t')).Where (p => p[0] == key).Select (p => p[1]).SingleOrDefault ();
	}

	// What each show command printed.
	public static string[] Shows (string output) {
		return Regex.Matches (output, @"Scene [\s\S]*?Stars left[^\n]*").Select (m => m.Value).ToArray ();
	}

	// The x, y and speed of the ship in a show.
	public static float[] Ship (string show) {
		Match m = Regex.Match (show, @"Body Ship at (\S+) (\S+), speed (\S+)");
		return new[] { 1, 2, 3 }.Select (i => float.Parse (m.Groups[i].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray ();
	}

	public static int Count (string text, string part) {
		return Regex.Matches (text, Regex.Escape (part)).Count;
	}
}
