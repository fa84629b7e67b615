using UnityEngine;

public static class AGameUtils
{
		public const string PACKAGE_NAME = "com.example.helicopter";
		public const string MORE_APPS_URL = "https://example.com/apps";
		public const string EMAIL_SUBJECT = "Helicopter feedback";
		public const string EMAIL_VERSION = "1.0";
		public const string EMAIL_ID = "feedback@example.com";

		public static void initAnalytics ()
		{
				// Stands in for the analytics service, which no file names: the session start is logged.
				Debug.Log ("Analytics: session start");
		}
}
