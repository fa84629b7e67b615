/*
 * xUnit tests that build a flight with Host and drive it frame by frame through mouse, touches and
 * trigger messages, checking the slider and climb, take-off and landing, gates and crashes. Each
 * test calls StartFlight first, which builds the scene, sets the sensor mode and sends Start to
 * the sensor and slider. FlyAt then pins the helicopter's height and steps frames until a sensor
 * state holds. The objectives given to StartFlight decide when GameConstants.isGameOver turns
 * true, which most asserts read.
 */
using UnityEngine;
using Xunit;

public class FlightTests : SceneTest
{
	private GameObject helicopter, sensor, slider;

	private void StartFlight (bool sensorMode, params int[] objectives)
	{
		helicopter = Host.Flight (objectives);
		sensor = GameObject.Find ("Sensor");
		slider = GameObject.Find ("Scroller");
		sensor.GetComponent<Sensor> ().isSensorModeEnabled = sensorMode;
		Host.Send ("Start", sensor, slider);
	}

	// Frames at the given height until the sensor's state is reached, at most 100.
	private void FlyAt (float height, System.Func<Sensor, bool> until)
	{
		helicopter.transform.position = new Vector3 (100, height, 0);
		// Stops once the state holds; otherwise all 100 frames run, which FlyAt(3, s => false)
		// relies on.
		for (int i = 0; i < 100 && !until (sensor.GetComponent<Sensor> ()); i++) {
			Host.Frame (helicopter, sensor);
		}
	}

	[Fact]
	public void MouseDragMovesSliderAndHelicopterClimbsUntilRelease ()
	{
		StartFlight (true);
		BBHelicopterScript heli = helicopter.GetComponent<BBHelicopterScript> ();
		// Through the HUD camera each pixel is 5 * 2 / 480 world units from the middle row 240, so
		// y 288 maps to world y 1, the slider's centre, and the press hits it.
		Host.Mouse (288, true, true, false, slider);
		Host.Mouse (304, false, true, false, slider);
		// Only this frame updates the helicopter, after the slider, so it climbs once by the new
		// v_2: 0.5 + 0.6 = 1.1.
		Host.Mouse (320, false, true, false, slider, helicopter);
		Assert.Equal (1.6f, slider.transform.localPosition.y, 3);
		// The asserted v_2 is the slider's offset from its rest height 1: 1.6 - 1, as -0.7 is 0.3
		// - 1 in the touch test.
		Assert.Equal (0.6f, heli.v_2, 3);
		Assert.Equal (800, heli.rotation_limit);
		Assert.False (heli.isLoosingVelocity);
		Assert.Equal (1.1f, heli.altitude, 3);
		Host.Mouse (360, false, false, true, slider);
		Assert.Equal (1f, slider.transform.localPosition.y);
		Assert.Equal (0f, heli.v_2);
	}

	[Fact]
	public void TouchDragOnMobileSinksSliderToItsFloorUntilEnded ()
	{
		StartFlight (true);
		Application.platform = RuntimePlatform.Android;
		BBHelicopterScript heli = helicopter.GetComponent<BBHelicopterScript> ();
		float x = Utils.getX (74);
		System.Action<float, TouchPhase> touch = (y, phase) => {
			Input.touches = new[] { new Touch { position = new Vector2 (x, y), phase = phase } };
			Host.Frame (slider);
		};
		// 48 pixels down is one world unit, which would take the slider to 0; it is asserted to
		// stop at 0.3.
		touch (288, TouchPhase.Began);
		touch (272, TouchPhase.Moved);
		touch (256, TouchPhase.Moved);
		touch (240, TouchPhase.Moved);
		Assert.Equal (0.3f, slider.transform.localPosition.y, 3);
		Assert.Equal (-0.7f, heli.v_2, 3);
		Assert.True (heli.isLoosingVelocity);
		// Another finger ending does not release the slider while the first finger stays.
		Input.touches = new[] { new Touch { position = new Vector2 (x, 240), phase = TouchPhase.Stationary }, new Touch { fingerId = 1, position = new Vector2 (x, 100), phase = TouchPhase.Ended } };
		Host.Frame (slider);
		Assert.Equal (0.3f, slider.transform.localPosition.y, 3);
		touch (200, TouchPhase.Ended);
		Assert.Equal (1f, slider.transform.localPosition.y);
		Assert.Equal (0f, heli.v_2);
	}

	[Fact]
	public void TakeOffThenLandingReportsRunwayOrShipRunway ()
	{
		// LoadLevel at the top of each pass clears the last pass's objects, so Find returns this
		// pass's runway.
		foreach (string runway in new[] { "Runway", "ShipRunway" }) {
			Application.LoadLevel ("Test");
			// Take-off meets 6, and the landing must report 5 on Runway or 7 on ShipRunway for the
			// game to end.
			StartFlight (true, 6, runway == "Runway" ? 5 : 7);
			GameObject.Find ("Runway").tag = runway;
			FlyAt (9, s => s.isTakeOffOnce);
			Assert.False (sensor.GetComponent<Sensor> ().isLanded);
			FlyAt (3, s => s.isLanded);
			Assert.True (GameConstants.isGameOver);
		}
	}

	[Fact]
	public void ResetSensorLandsAndNoLandingCountsBeforeTakeOff ()
	{
		StartFlight (true, 6, 5);
		FlyAt (9, s => s.isTakeOffOnce);
		// After Reset the landing at height 3, run for all 100 frames, does not meet objective 5.
		sensor.GetComponent<Sensor> ().Reset ();
		Assert.True (sensor.GetComponent<Sensor> ().isLanded);
		FlyAt (3, s => false);
		Assert.False (GameConstants.isGameOver);
	}

	[Fact]
	public void GatePassedReportsItsNumberAndTurnsOff ()
	{
		StartFlight (true, 1);
		// The Hurdle's tag 1 is the stat reported, which meets the single objective.
		sensor.SendMessage ("OnTriggerEnter", GameObject.Find ("GateTrigger").GetComponent<BoxCollider> ());
		Assert.True (GameConstants.isGameOver);
		// The passed trigger's object is turned off, so Find no longer returns it.
		Assert.False (GameObject.Find ("GateTrigger"));
	}

	[Fact]
	public void GateMeshFailsThePassUntilTheTimerRunsOut ()
	{
		StartFlight (true, 1);
		BoxCollider trigger = GameObject.Find ("GateTrigger").GetComponent<BoxCollider> ();
		// After the mesh is touched the trigger does not count until 2.5 seconds have passed.
		sensor.SendMessage ("OnTriggerEnter", GameObject.Find ("GateMesh").GetComponent<MeshCollider> ());
		Host.Frame (sensor);
		sensor.SendMessage ("OnTriggerEnter", trigger);
		Assert.False (GameConstants.isGameOver);
		Time.time += 2.5f;
		Host.Frame (sensor);
		sensor.SendMessage ("OnTriggerEnter", trigger);
		Assert.True (GameConstants.isGameOver);
	}

	[Fact]
	public void MultiSensorReportsEachGateOnceAndNothingWhenCrashed ()
	{
		GameObject wall = Host.Create ("Wall", null, "Hurdle");
		wall.AddComponent<MeshCollider> ();
		wall.AddComponent<Hurdle> ().tag = 2;
		Host.Create ("Post", wall.transform);
		// Starting the sensor with sensor mode off turns the wall's mesh collider off and gives it
		// a trigger box, as asserted next.
		StartFlight (false, 2, 2);
		Assert.False (wall.GetComponent<MeshCollider> ().enabled);
		BoxCollider box = wall.GetComponent<BoxCollider> ();
		Assert.True (box.isTrigger);
		GameObject multi = Host.Create ("MultiSensor");
		multi.AddComponent<MultiSensor> ();
		Host.Send ("Start", multi);
		// Entering twice counts once, because the first pass turns the wall off; objectives 2, 2
		// need a second pass, which a crash blocks.
		multi.SendMessage ("OnTriggerEnter", box);
		multi.SendMessage ("OnTriggerEnter", box);
		Assert.False (wall.activeSelf);
		Assert.False (GameConstants.isGameOver);
		wall.SetActive (true);
		GameConstants.isCrashed = true;
		multi.SendMessage ("OnTriggerEnter", box);
		Assert.False (GameConstants.isGameOver);
		GameConstants.isCrashed = false;
		multi.SendMessage ("OnTriggerEnter", box);
		Assert.True (GameConstants.isGameOver);
	}

	[Fact]
	public void CrashOnAnythingButAHurdleWhileTheGameIsOn ()
	{
		StartFlight (true);
		PlaneCollisionDetection detection = helicopter.AddComponent<PlaneCollisionDetection> ();
		detection.prefab_detonator = Host.Create ("Detonator");
		// GateMesh is tagged Hurdle, so touching it is no crash.
		helicopter.SendMessage ("OnTriggerEnter", GameObject.Find ("GateMesh").GetComponent<MeshCollider> ());
		Assert.False (GameConstants.isCrashed);
		GameConstants.isGameOver = true;
		helicopter.SendMessage ("OnTriggerEnter", GameObject.Find ("Runway").GetComponent<BoxCollider> ());
		Assert.False (GameConstants.isCrashed);
		GameConstants.isGameOver = false;
		helicopter.SendMessage ("OnTriggerEnter", GameObject.Find ("Runway").GetComponent<BoxCollider> ());
		Assert.True (GameConstants.isCrashed);
		// The detonator's clone appears at the helicopter's height, 0.5.
		Assert.Equal (0.5f, GameObject.Find ("Detonator(Clone)").transform.position.y);
	}
}
