// The host's part, which Unity plays in the game: it builds the objects that the scripts look up by name
// and tag, and sends them their messages and input. The example and the tests share it.
using UnityEngine;

public static class Host
{
	public static GameObject Create (string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject created = new GameObject (name);
		created.transform.parent = parent;
		created.tag = tag;
		return created;
	}

	public static GameObject Button (string name, Transform parent, string tag = "Untagged")
	{
		return Create (name, parent, tag).AddComponent<DialogButton> ().gameObject;
	}

	public static void Send (string message, params GameObject[] objects)
	{
		foreach (GameObject target in objects) {
			target.SendMessage (message);
		}
	}

	public static void Frame (params GameObject[] objects)
	{
		Time.time += Time.deltaTime;
		Send ("Update", objects);
	}

	// One frame with the mouse at screen height y over the altitude slider's column.
	public static void Mouse (float y, bool down, bool held, bool up, params GameObject[] objects)
	{
		Input.mousePosition = new Vector3 (Utils.getX (74), y, 0);
		Input.mouseButtonDown = down;
		Input.mouseButton = held;
		Input.mouseButtonUp = up;
		Frame (objects);
	}

	// The menu: the main menu panel with MainMenuScript, and the hidden level-selection panel.
	public static MainMenuScript Menu ()
	{
		SceneSwitcher switcher = Create ("SceneSwitcher").AddComponent<SceneSwitcher> ();
		Create ("ButtonSoundObject").AddComponent<AudioSource> ();
		GameObject mainMenu = Create ("MainMenu"), levels = Create ("LevelSelection");
		Button ("PlayButton", mainMenu.transform);
		Button ("GameStartButton", levels.transform, "Button");
		for (int m = 1; m <= 3; m++) {
			Button ("Mission" + m, levels.transform, "Button");
		}
		Button ("OkButton", Create ("LockedMissionDialog", levels.transform).transform);
		levels.SetActive (false);
		switcher.MainMenuScene = mainMenu;
		switcher.LevelSelectionScene = levels;
		MainMenuScript menu = mainMenu.AddComponent<MainMenuScript> ();
		menu.MainMenuScene = mainMenu;
		menu.levelSelectionScene = levels;
		return menu;
	}

	// The flight: the helicopter with its sensor over a runway, a gate, the timer and the HUD slider.
	public static GameObject Flight (params int[] objectives)
	{
		Create ("Timer").AddComponent<Timer> ();
		Create ("Hud Camera").AddComponent<Camera> ();
		GameObject helicopter = Create ("HelicopterApache", null, "Player");
		helicopter.transform.position = new Vector3 (100, 0.5f, 0);
		helicopter.AddComponent<AirCraftHandler> ().missionLevels.levelValues = objectives;
		helicopter.AddComponent<BBHelicopterScript> ();
		Create ("Sensor", helicopter.transform).AddComponent<Sensor> ();
		GameObject runway = Create ("Runway", null, "Runway");
		runway.transform.position = new Vector3 (100, 0, 0);
		runway.AddComponent<BoxCollider> ().size = new Vector3 (20, 0.2f, 20);
		GameObject gate = Create ("Gate");
		gate.transform.position = new Vector3 (100, 20, 50);
		Create ("GateMesh", gate.transform, "Hurdle").AddComponent<MeshCollider> ();
		GameObject trigger = Create ("GateTrigger", gate.transform, "Hurdle");
		trigger.AddComponent<BoxCollider> ().isTrigger = true;
		trigger.AddComponent<Hurdle> ().tag = 1;
		GameObject bar = Create ("ScrollerBar");
		bar.transform.position = new Vector3 (4, 0, 10);
		GameObject slider = Create ("Scroller", bar.transform, "Scroller");
		slider.transform.localPosition = new Vector3 (0, 1, 0);
		slider.AddComponent<BoxCollider> ();
		slider.AddComponent<ScrollerDragScript> ();
		return helicopter;
	}
}
