using UnityEngine;

public class PlaneCollisionDetection: MonoBehaviour
{
		private bool isCollided;

		public GameObject prefab_detonator;

		public PlaneCollisionDetection ()
		{
			
		}

		public void OnTriggerEnter (Collider collider)
		{
            
				// This handler does nothing yet.
				if (GameConstants.isGameOver == false && collider != null && collider.tag!="Hurdle") {
				}
		}

       

}
