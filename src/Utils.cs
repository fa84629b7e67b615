using UnityEngine;

public static class Utils
{
		public static bool isInternetConnected ()
		{
				return Application.internetReachability != NetworkReachability.NotReachable;
		}

		/// <summary>
		/// The screen X of a column given in hundredths of the screen width.
		/// </summary>
		public static float getX (float x)
		{
				return Screen.width * x / 100f;
		}
}
