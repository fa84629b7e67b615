/*
 * Gathers child transforms as path nodes and draws magenta lines between consecutive nodes every
 * frame, in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour {
	
	public Transform[] nodes;
	public bool isCircular;
	
	// Use this for initialization
	void Start () {
		Transform[] temp= GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes this object's own transform first, so skipping index 0
		// keeps only the descendants.
		nodes= new Transform[temp.Length-1];
		for(int i=0; i < nodes.Length; i++)	
		{
			nodes[i]=temp[i+1];
		}
		
	}

	void Update () {
		for(int i= 0; i <nodes.Length-1;i++)
		{
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[i+1].position-Vector3.down,Color.magenta);
		}
	}
}
