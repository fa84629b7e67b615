using UnityEngine;

/// <summary>
/// A touch on the button fires TouchDown_Click_Event with the button's object while it is enabled.
/// </summary>
public class DialogButton : MonoBehaviour
{
		public event System.Action<GameObject> TouchDown_Click_Event;
		public int Tagging;
		public bool isSelected;

		void OnMouseDown ()
		{
				if (enabled && TouchDown_Click_Event != null) {
						TouchDown_Click_Event (gameObject);
				}
		}

		public void SetActive (bool value)
		{
				enabled = value;
		}

		public void Selected ()
		{
				isSelected = true;
		}

		public void Normal ()
		{
				isSelected = false;
		}
}
