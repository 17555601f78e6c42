// Stand-in for the Unity Ads service: always has an ad ready, and prints when it shows one.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool IsReady () { return true; }
		public static void Show () { Debug.Log ("Unity Ads shows an ad"); }
	}
}
