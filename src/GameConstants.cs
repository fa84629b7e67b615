using UnityEngine;

/// <summary>
/// The game's shared state; ads are off for good once "showAds" is saved as -1.
/// </summary>
public static class GameConstants
{
		public static bool isAdsEnabled = true, isGameOver, isCrashed, isGamePaused;
		public static int levelNo;
		public static GameMode CurrentGameMode;

		public static void DisableAds ()
		{
				isAdsEnabled = false;
				PlayerPrefs.SetInt ("showAds", -1);
				PlayerPrefs.Save ();
		}

		public static bool isRestoreButtonDisabled ()
		{
				return PlayerPrefs.GetInt ("showAds") == -1;
		}
}
