using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (scene, prefs, input, game constants), so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts in an empty scene with fresh prefs, input and game state, in the editor.
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Application.LoadLevel ("Test");
		Application.platform = RuntimePlatform.WindowsEditor;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.openedURL = null;
		PlayerPrefs.DeleteAll ();
		Input.keyUp = KeyCode.None;
		Input.touches = new Touch[0];
		Input.mouseButtonDown = Input.mouseButton = Input.mouseButtonUp = false;
		MoPubAds.isBannerShown = false;
		MoPubAds.loaded.Clear ();
		Store.bought.Clear ();
		GameConstants.isAdsEnabled = true;
		GameConstants.isGameOver = GameConstants.isCrashed = false;
	}

	protected static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static void Press (string button)
	{
		GameObject.Find (button).SendMessage ("OnMouseDown");
	}

	protected static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}
}
