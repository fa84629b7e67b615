// Stand-in for Unity's physics and camera: no simulation; colliders are boxes of their size around their
// object's position, rays test them, and the camera is an orthographic HUD camera looking along +Z.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class BoxCollider : Collider
	{
	}

	public class MeshCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision (GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			return Raycast (ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			foreach (GameObject g in GameObject.scene.Where (g => g.activeInHierarchy)) {
				foreach (Collider c in g.components.OfType<Collider> ().Where (c => c.enabled)) {
					float entry = Entry (origin, direction, c.transform.position, c.size);
					if (entry >= 0 && entry <= distance) {
						distance = entry;
						hit.collider = c;
					}
				}
			}
			return hit.collider != null;
		}

		// Where the ray enters the box, or -1 when it misses it or starts inside it.
		private static float Entry (Vector3 origin, Vector3 direction, Vector3 center, Vector3 size)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float low = (center [i] - size [i] / 2 - origin [i]) / direction [i];
				float high = (center [i] + size [i] / 2 - origin [i]) / direction [i];
				if (float.IsNaN (low) || float.IsNaN (high)) {
					return -1;
				}
				near = System.Math.Max (near, System.Math.Min (low, high));
				far = System.Math.Min (far, System.Math.Max (low, high));
			}
			return near <= far ? near : -1;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint (Vector3 screen)
		{
			float unit = orthographicSize * 2 / Screen.height;
			return transform.position + new Vector3 ((screen.x - Screen.width / 2f) * unit, (screen.y - Screen.height / 2f) * unit, screen.z);
		}

		public Ray ScreenPointToRay (Vector3 screen)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (screen.x, screen.y, 0)), new Vector3 (0, 0, 1));
		}
	}
}
