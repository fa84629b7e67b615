/*
 * Counts hurdle passes while the Sensor object's sensor mode is off. On entering an active Hurdle
 * box or mesh collider, it reports the Hurdle's tag to AirCraftHandler.CheckMissionStat and then
 * deactivates that hurdle, so each hurdle counts once.
 */
using UnityEngine;

public class MultiSensor : MonoBehaviour {
	
	private AirCraftHandler aircraft;
	private bool isEnabled;
	private bool failed;

	// Use this for initialization
	void Start () {
	   aircraft = GameObject.FindGameObjectWithTag("Player").GetComponent<AirCraftHandler>();
		isEnabled = !GameObject.Find("Sensor").GetComponent<Sensor>().isSensorModeEnabled;
	}

	void OnTriggerEnter(Collider collider)
	{
		
		if (!GameConstants.isGameOver && !GameConstants.isCrashed &&
		    collider.tag == "Hurdle" && isEnabled && collider.gameObject.activeSelf) {
			// Comparing exact types accepts only plain box and mesh colliders.
			if (collider.GetType () == typeof(BoxCollider) ||
			    collider.GetType () == typeof(MeshCollider)) {
				Debug.Log ("Collider Name: " + collider.name);
				if (aircraft != null) {
					aircraft.CheckMissionStat (collider.transform.GetComponent<Hurdle> ().tag);
				}
				collider.gameObject.SetActive (false);
			}
		}
	}
}
