/*
 * Keeps the radar view above the aircraft in X and Z while keeping its own height, and turns the
 * plane icon to the aircraft's heading; it hides the ad banner on start.
 */
using UnityEngine;

public class RadarController : MonoBehaviour {
	
	public GameObject AircraftModel;
	public GameObject AircraftIdSprite;
	// Use this for initialization
	void Start () {
       MoPubAds.hideBanner();
		AircraftIdSprite = GameObject.Find("planeId");
	}
	
	// Update is called once per frame
	void Update () {
		if(AircraftModel != null)
		{
			transform.position = new Vector3(AircraftModel.transform.position.x,transform.position.y,AircraftModel.transform.position.z);
			AircraftIdSprite.transform.localEulerAngles= new Vector3(0f,0f,AircraftModel.transform.eulerAngles.y);
		}
	}
}
