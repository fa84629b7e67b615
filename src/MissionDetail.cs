using UnityEngine;

/// <summary>
/// Holds the base objects for a mission and has no behaviour of its own.
/// </summary>
public class MissionDetail : MonoBehaviour {

	public GameObject[] NoOfBasesArr;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
