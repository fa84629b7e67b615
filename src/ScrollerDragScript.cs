/*
 * Turns a vertical on-screen slider into helicopter throttle input. Each frame it raycasts from
 * the HUD camera at every touch, or at the mouse on other platforms. The slider is dragged while
 * the ray hits a 'Scroller' collider and snaps back to rest on release. Its clamped local height
 * sets BBHelicopterScript's v_2, rotation_limit and isLoosingVelocity, and release sets v_2 back
 * to 0.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour
{

		private Vector3 screenPoint, offset;
		public GameObject cameraObject;
		private Camera cam;
		public GameObject planeObject;
		private BBHelicopterScript HeliScript;
		private Rigidbody planeObjectRigidbody;
		private RaycastHit hit;
		private Ray myRay, ray;
		private Touch touch;
		int Platform;
		private bool isScrollerSelected;
		private int scrollerFingerId;
		private float oldPositionY;
		private float rotation_limit;


		// Use this for initialization
		void Start ()
		{
				cam = GameObject.Find ("Hud Camera").GetComponent<Camera> ();
				planeObject = GameObject.FindGameObjectWithTag ("Player");
				HeliScript = planeObject.transform.GetComponent<BBHelicopterScript> ();
				planeObjectRigidbody = planeObject.GetComponent<Rigidbody> ();
				oldPositionY = transform.position.y;
				// Base value scaled by the slider height on each drag: at rest (1.0) the
				// helicopter's limit is 500, at the bottom (0.3) it is 150, and at the top (1.6)
				// it is 800.
				rotation_limit = 500.0f;
		}

        
		// Update is called once per frame
		void Update ()
		{
				
				if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer)) {

						// Touch Event
						for (int i = 0; i<Input.touchCount; i++) {

								touch = Input.GetTouch (i);
								ray = cam.ScreenPointToRay (touch.position);
								// A touch presses and drags only while its ray is over the slider; the
								// finger that last dragged it resets it when lifted, wherever it is.
								if (Physics.Raycast (ray, out hit)) {
										if ((hit.collider != null) && (hit.collider.tag == "Scroller")) {
												if (touch.phase == TouchPhase.Began) {
														Debug.Log ("Scroller 1");
														OnMouseDownEvent (touch.position);
												}
												if (touch.phase == TouchPhase.Moved) {
														Debug.Log ("Scroller 2");
														// Only a moving touch claims the slider, so a tap
														// that begins and ends without moving never sets
														// scrollerFingerId or isScrollerSelected.
														scrollerFingerId = touch.fingerId;
														OnMouseDragEvent (touch.position);
												}
										}
								}

								if ((touch.phase == TouchPhase.Ended) && isScrollerSelected && (touch.fingerId == scrollerFingerId)) {
										Debug.Log ("Scroller 3");
										OnMouseEndedEvent (touch.position);
								}
						}

						
				} else {
						//Mouse Event
						ray = cam.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast (ray, out hit) &&
								(hit.collider != null) && 
								(hit.collider.tag == "Scroller")) {
								if (Input.GetMouseButtonDown (0)) {
										OnMouseDownEvent (new Vector2(Input.mousePosition.x,Input.mousePosition.y));
								}
								// GetMouseButton is also true on the press frame, so a click
								// starts dragging at once.
								if (Input.GetMouseButton (0)) {
										OnMouseDragEvent (new Vector2(Input.mousePosition.x,Input.mousePosition.y));
								}
						}
						if (Input.GetMouseButtonUp (0) && isScrollerSelected) {
								OnMouseEndedEvent (new Vector2(Input.mousePosition.x,Input.mousePosition.y));
						}
				}


		}



		void OnMouseDownEvent (Vector2 position)
		{
		}

		/// <summary>
		/// Puts the slider at its resting height without touching v_2, unlike the release handler.
		/// </summary>
		public void Reset ()
		{
				transform.localPosition = new Vector3 (0, 1f, 0);
		}


		void OnMouseDragEvent (Vector2 position)
		{
				
				// The slider's local Y is clamped to the range 0.3 to 1.6, and it rests at 1.
				float maxLimit = 1.6f;
				float minLimit = 0.3f;
				// X is fixed at Utils.getX(74) so the slider follows the finger only vertically;
				// the z of 10 is the distance from the HUD camera used by ScreenToWorldPoint.
				Vector3 touchPos= new Vector3(Utils.getX(74),position.y,10);
				Vector3 newPosition = cam.ScreenToWorldPoint (touchPos) + offset;
				oldPositionY = newPosition.y;
				
				// The direction is judged against the current position before moving: moving up
				// clears isLoosingVelocity, moving down sets it, and no vertical change leaves it
				// as it is.
				if (newPosition.y > transform.position.y) {
						HeliScript.isLoosingVelocity = false;
				} else if (newPosition.y < transform.position.y) {
						HeliScript.isLoosingVelocity = true;
				}

				transform.position = newPosition;

				// Clamping after the move keeps the slider on its track, and local X and Z are
				// forced to 0.
				float clampedY = Mathf.Clamp (transform.localPosition.y, minLimit, maxLimit);
				transform.localPosition = new Vector3 (0, clampedY, 0);
				HeliScript.rotation_limit = (int)(rotation_limit * clampedY);
				HeliScript.hoverNow = false;
				// v_2 is the offset from rest: local Y 1.6 gives 0.6 and 0.3 gives -0.7, so drag
				// input ranges from -0.7 to 0.6.
				HeliScript.v_2 = clampedY - 1.0f;
				isScrollerSelected = true;
		}


		/// <summary>
		/// Snaps back to rest height 1 and zeroes v_2, so letting go ends the input;
		/// isScrollerSelected is cleared so no further release is handled until the next drag.
		/// </summary>
		void OnMouseEndedEvent (Vector3 position)
		{
				HeliScript.v_2 = 0.0f;
				transform.localPosition = new Vector3 (0, 1, 0);
				isScrollerSelected = false;

		}
}
