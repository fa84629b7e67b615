using UnityEngine;

public class PlaneCollisionDetection: MonoBehaviour
{
		private bool isCollided;

		public GameObject prefab_detonator;

		public void OnTriggerEnter (Collider collider)
		{
            
				// Hitting anything but a hurdle while the game is on crashes the aircraft.
				if (!GameConstants.isGameOver && collider != null && collider.tag!="Hurdle") {
						isCollided = true;
						GameConstants.isCrashed = true;
						Instantiate (prefab_detonator, transform.position, Quaternion.identity);
				}
		}

       

}
