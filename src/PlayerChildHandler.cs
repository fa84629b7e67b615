using UnityEngine;

public class PlayerChildHandler : MonoBehaviour {

	public Transform destination;
	private NavMeshAgent agent;
	// Use this for initialization
	void Start () {
	agent = this.gameObject.GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
	  // The target is set again every frame so the agent follows a destination that is moving.
	  agent.SetDestination(destination.position);
	}
}
