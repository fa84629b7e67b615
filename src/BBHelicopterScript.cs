using UnityEngine;

/// <summary>
/// Climbs or sinks by v_2 each frame unless hovering; altitude follows the height.
/// </summary>
public class BBHelicopterScript : MonoBehaviour
{
		public float altitude, v_2;
		public bool isLoosingVelocity, hoverNow;
		public int rotation_limit;

		void Update ()
		{
				if (!hoverNow) {
						transform.position = transform.position + new Vector3 (0, v_2, 0);
				}
				altitude = transform.position.y;
		}
}
