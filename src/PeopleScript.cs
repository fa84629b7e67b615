/*
 * Moves one rescued person: it walks forward while tagged 'people' and switches to climbing on
 * touching a rope, the player or 'climbHurdle2'. On reaching 'climbHurdle1' it disappears. Once no
 * 'people'-tagged objects remain, it tells the helicopter's AirCraftHandler that the rescue
 * objective is complete.
 */
using UnityEngine;

public class PeopleScript : MonoBehaviour {
	
	private AirCraftHandler gameHandler ;
	// Use this for initialization
	void Start () {
	// Start requires an object named HelicopterApache with an AirCraftHandler in the scene.
	gameHandler = GameObject.Find("HelicopterApache").GetComponent<AirCraftHandler>();
	}
	
	void OnTriggerEnter(Collider collision)
	{

	}

	void OnCollisionEnter(Collision collision)
	{
		if(animation.IsPlaying("Walk"))
		{
			Debug.Log("down climbHurdle2 and rope collision "+collision.gameObject.name);
			if(collision.gameObject.tag == "climbHurdle2"||collision.gameObject.tag == "rope"||collision.gameObject.tag == "Player" )
			{
				// Retagging to 'climb' removes this person from the 'people' count and switches
				// Update from walking to climbing upward.
				gameObject.tag="climb";
				animation.Play("RopeGrabing");
				Debug.Log("climbHurdle2 and rope collision");
			}
		}

		
		if(animation.IsPlaying("RopeGrabing"))
		{
			Debug.Log("is playing RopeGrabing");
			Debug.Log("up  climbHurdle2 and rope collision "+collision.gameObject.name);
			if(collision.gameObject.tag =="climbHurdle1")
			{
				Debug.Log("collision CLimbingHieght");
				gameObject.SetActive(false);
				CheckPeopleReached();
			}
		}
	}
	void CheckPeopleReached()
	{
		// Only active objects still tagged 'people' are counted, so climbers (retagged) and people
		// already removed no longer hold the objective back.
		GameObject[] allPeople = GameObject.FindGameObjectsWithTag("people");
		if(allPeople.Length > 0)
		{
			Debug.Log("Remaining People "+allPeople.Length);
		}else{
			gameHandler.RescuingPeopleObjectiveCompleted();
			Debug.Log("Remaining People "+allPeople.Length);
		}
	}
	

	
	
	// Update is called once per frame
	void Update () {
		if(animation.IsPlaying("Walk")&& gameObject.CompareTag("people")){
			gameObject.transform.Translate(0, 0,0.4f);
			
		}
		if(animation.IsPlaying("RopeGrabing") && gameObject.CompareTag("climb")){
			gameObject.transform.Translate(0, 2, 0);
			
		}
		
		
	}

}
