// Stand-in for the MoPub ad service plug-in: no ad is fetched; it keeps whether the banner shows and which
// interstitials are loaded, and prints what it shows.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition
{
		TopCenter
}

public static class MoPubAds
{
		public const string _bannerAdUnitId = "banner", _interstitialOnStartId = "interstitial-start",
				_interstitialOnPause = "interstitial-pause", _interstitialOnExit = "interstitial-exit",
				_interstitialOnGpEndId = "interstitial-end";
		public static bool isBannerShown;
		public static HashSet<string> loaded = new HashSet<string> ();

		public static void initBanner (string adUnitId, MoPubAdPosition position)
		{
				Debug.Log ("MoPub banner " + adUnitId + " at " + position);
		}

		public static void loadAd (string adUnitId)
		{
				loaded.Add (adUnitId);
		}

		public static void showBanner ()
		{
				isBannerShown = true;
				Debug.Log ("MoPub banner shown");
		}

		public static void hideBanner ()
		{
				isBannerShown = false;
		}

		public static void showAd (string adUnitId)
		{
				if (loaded.Remove (adUnitId)) {
						Debug.Log ("MoPub interstitial shown: " + adUnitId);
				}
		}
}
