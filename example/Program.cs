// The example: plays the host for the main menu and for one flight, and prints what happens.
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		MainMenuScript menu = Host.Menu ();
		// Start is sent before the press, so the menu sets itself up before any input, as in
		// Unity.
		Host.Send ("Start", menu.gameObject);
		Debug.Log ("Press Play");
		GameObject.Find ("PlayButton").SendMessage ("OnMouseDown");
		Debug.Log ("Level selection shown: " + menu.levelSelectionScene.activeSelf);

		// LoadLevel empties the scene, so only the flight objects built next can be found by name.
		Application.LoadLevel ("Game");
		// Objectives 6, 1 and 5 must be met in that order, and meeting the last ends the game.
		GameObject helicopter = Host.Flight (6, 1, 5);
		GameObject sensor = GameObject.Find ("Sensor"), slider = GameObject.Find ("Scroller");
		Host.Send ("Start", sensor, slider);
		// Each frame updates the slider, then the helicopter, then the sensor, in this order.
		GameObject[] frame = { slider, helicopter, sensor };
		BBHelicopterScript heli = helicopter.GetComponent<BBHelicopterScript> ();

		Debug.Log ("Drag the slider up");
		// The mouse sits at x 592, 74 hundredths of the 800-pixel screen, and drags up 32 pixels
		// over two frames.
		Host.Mouse (288, true, true, false, frame);
		Host.Mouse (304, false, true, false, frame);
		Host.Mouse (320, false, true, false, frame);
		while (!sensor.GetComponent<Sensor> ().isTakeOffOnce) {
			Host.Frame (frame);
		}
		Host.Mouse (320, false, false, true, frame);
		Debug.Log ("Altitude " + heli.altitude + ", through the gate");
		// The gate is passed by sending the trigger message by hand, since nothing moves the
		// helicopter into it.
		sensor.SendMessage ("OnTriggerEnter", GameObject.Find ("GateTrigger").GetComponent<BoxCollider> ());

		Debug.Log ("Drag the slider down");
		Host.Mouse (288, true, true, false, frame);
		Host.Mouse (272, false, true, false, frame);
		Host.Mouse (256, false, true, false, frame);
		while (heli.altitude > 4) {
			Host.Frame (frame);
		}
		Host.Mouse (256, false, false, true, frame);
		Debug.Log ("Altitude " + heli.altitude + ", over the runway");
		// Flies on until AirCraftHandler marks the mission completed.
		while (!GameConstants.isGameOver) {
			Host.Frame (frame);
		}
	}
}
