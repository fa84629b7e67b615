/*
 * Watches the player helicopter's flight for mission events. Each frame while the game is neither
 * over nor paused, it counts a takeoff after altitude stays above 8 and a landing after a downward
 * ray keeps hitting a runway, reporting 6, 5 or 7 to AirCraftHandler.CheckMissionStat. Its trigger
 * reports hurdles passed through box colliders. Touching a hurdle's mesh collider blocks that
 * counting until a 2.5-second timer clears it.
 */
using UnityEngine;

public class Sensor : MonoBehaviour
{
		private Timer resetTimer;
		public float detectionDistance = 5.0f;
		public bool isLanded = true, isEnter, isLeft, isTakeOff;
		public bool isSensorModeEnabled = true;
		public bool isTakeOffOnce;
		public int count;
		private float landingCount;
		private float takeoffCount;
		private AirCraftHandler aircraft;
		private BBHelicopterScript heliScript;
		private bool failed;
		Ray ray;
		RaycastHit hit;

		// Use this for initialization
		void Start ()
		{
				// Start needs an object named Timer, which is cloned, and an object tagged Player
				// that carries both AirCraftHandler and BBHelicopterScript.
				resetTimer = CreateTimer (2.5f);
				aircraft = GameObject.FindGameObjectWithTag ("Player").GetComponent<AirCraftHandler> ();
				heliScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<BBHelicopterScript> ();
				ResetAdjustments ();
		}

		public void ResetAdjustments ()
		{
				// With sensor mode off, every Hurdle's own mesh and box colliders are disabled,
				// and each hurdle with children gets an added trigger box, which the box-collider
				// branches of Sensor and MultiSensor accept as a pass.
				if (!isSensorModeEnabled) {
						GameObject[] wall_objects = GameObject.FindGameObjectsWithTag ("Hurdle");

						for (int i = 0; i < wall_objects.Length; i++) {
								Transform temp_transform = wall_objects [i].transform;

								if (temp_transform.GetComponent<MeshCollider> () != null) {
										temp_transform.GetComponent<MeshCollider> ().enabled = false;
								}

								if (temp_transform.GetComponent<BoxCollider> () != null) {
										temp_transform.GetComponent<BoxCollider> ().enabled = false;
								}

								if (temp_transform.childCount > 0) {
										BoxCollider boxCollider = temp_transform.gameObject.AddComponent<BoxCollider> ();
										boxCollider.isTrigger = true;
								}


						}
				}

		}
		//When dead reset sensors
		public void Reset ()
		{
				// Returns all takeoff and landing state to grounded, as at the start, and resets
				// the timer.
				resetTimer.reset ();
				isEnter = false;
				isLeft = false;
				isTakeOff = false;
				isLanded = true;
				isTakeOffOnce = false;
				count = 0;
				landingCount = 0.0f;
				takeoffCount = 0.0f;
		}

        // Update is called once per frame
        void Update ()
		{
            
				if (!GameConstants.isGameOver && !GameConstants.isGamePaused) {
						
						// When the timer fires after a mesh hit, failed is cleared and the timer
						// stopped, so box passes count again.
						if (resetTimer.Toggle ()) {
								isEnter = false;
								isLeft = false;
								resetTimer.Stop ();
								failed = false;
						}

						// takeoffCount grows by 0.05 per frame only while altitude stays above 8,
						// so exceeding 3.0 takes about 60 consecutive frames, and dropping to 8 or
						// below restarts it. isTakeOffOnce blocks repeat reports until a landing
						// clears it.
						if (heliScript.altitude > 8.0f && (!isTakeOffOnce)) {
								takeoffCount += 0.05f;
								if (takeoffCount > 3.0f && (!isTakeOff)) {
										takeoffCount = 0.0f;
										isTakeOff = true;
										isLanded = false;
										isTakeOffOnce = true;
										aircraft.CheckMissionStat (6);
								}
						} else {
								takeoffCount = 0.0f;
								isTakeOff = false;
						}
						// The 4.2-unit downward ray must keep hitting a runway for about 60 frames
						// after a takeoff; a miss resets the count, while a hit on any other
						// collider leaves it unchanged.
						if ((Physics.Raycast (transform.position, transform.TransformDirection (Vector3.down), out hit, 4.2f))) {
								
								if ((hit.collider != null) && (hit.collider.tag == "Runway" || hit.collider.tag == "ShipRunway")) {
										landingCount += 0.05f;
										if (landingCount > 3.0f && isTakeOffOnce) {
												landingCount = 0.0f;
												isLanded = true;
												isTakeOffOnce = false;
												Debug.Log (" Landed ");
												if (hit.collider.tag == "Runway") {
														aircraft.CheckMissionStat (5);
												} else if (hit.collider.tag == "ShipRunway") {
														aircraft.CheckMissionStat (7);
												}
										}
								}
						} else {
								isLanded = false;
								landingCount = 0;
						}
				}

		}

		void OnTriggerEnter (Collider collider)
		{
				// A mesh hit marks the pass as failed and starts the timer; box hits are ignored
				// while failed stays true.
				if (!isEnter && collider.tag == "Hurdle") {
					
						if (collider.GetType () == typeof(MeshCollider)) {
								failed = true;
                              Debug.Log ("Failed");
							resetTimer.StartTimer ();
								
						} else if (collider.GetType () == typeof(BoxCollider) && !failed) {
							Debug.Log ("Sensor Collider Name: " + collider.name);
							isEnter = false;
								if (aircraft != null) {
										// Only an active hurdle is reported, and the passed hurdle
										// is then switched off so it cannot count twice.
										if (collider.gameObject.activeSelf) {
												aircraft.CheckMissionStat (collider.transform.GetComponent<Hurdle> ().tag);
										} else {
												Debug.Log ("Issue Pakra gaya ");
										}
								}



								// In sensor mode the collider's parent is hidden; otherwise only
								// the collider's own object is, which is where ResetAdjustments
								// added the trigger.
								if (isSensorModeEnabled) {
										collider.transform.parent.gameObject.SetActive (false);
								}
								if (!isSensorModeEnabled) {
										collider.gameObject.SetActive (false);
								}
                            
								
						}
						
				}
		}

		//Timer created here
		private Timer CreateTimer (float delay)
		{
				// Each call clones the scene's Timer object, so this sensor gets its own timer
				// instance.
				GameObject go = (GameObject)Instantiate (GameObject.Find ("Timer"), Vector3.zero, Quaternion.identity);
				Timer timer = go.GetComponent<Timer> ();
				timer.SetTimeDuration (delay);
				return timer;
		}
}
