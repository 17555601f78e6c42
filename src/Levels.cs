/*
 * Maps scene names to indexes in levelNames and loads scenes by index. currentLevelIndex is shared
 * state: the level selector sets it, LoadNextLevel advances it, and ReloadLevel reuses it. The
 * last entry is the GameCompleted scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Levels {
	
	public static string[] levelNames = {"Tutorial","Turn_Right","Turn_Left","Square","Snake","Mini_Maze","Timing_is_everything","Christmas_Tree","Proper_Maze","2_Choices","GameCompleted"};
	
	
	public static int currentLevelIndex = 0;
	
	
	/// <summary>
	/// Returns the index of the name, or -1 if it is absent. The loop runs to the end, so a
	/// duplicated name gives its last index.
	/// </summary>
	public static int GetLevelNumber(string levelName){
		
		int levelNumber = -1;
		
		for (int i = 0; i < levelNames.Length; i++) {
			if(levelName == levelNames[i]){
				levelNumber = i;
			}
		}
		
		return levelNumber;
	}
	
	
	
	public static void LoadNextLevel(){
		
		currentLevelIndex++;
		Utils.DebugLog ("Loading level, index=" + currentLevelIndex);
		SceneManager.LoadScene (levelNames [currentLevelIndex]);
	 }
	
	
	public static void ReloadLevel(){
		Utils.DebugLog ("Reloading level, index=" + currentLevelIndex);
		SceneManager.LoadScene (levelNames [currentLevelIndex]);
	}
}
