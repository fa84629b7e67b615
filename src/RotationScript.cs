using UnityEngine;

public class RotationScript : MonoBehaviour {
	
	public bool enabledRotation = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// This turns 0.5 degrees per frame, so the speed depends on frame rate.
		if(enabledRotation)
		transform.Rotate (0,0.5f,0);
	}
}
