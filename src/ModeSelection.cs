/*
 * Wires a mode-selection panel's career, free-mode and back buttons, each of which plays the
 * shared click sound and then changes the game mode or the scene.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

	public GameObject CareerModeButton,FreeModeButton,BackButton;
	public SceneSwitcher SceneSwitcher;  
	private AudioSource audio_button;
	private AudioSource sound_buttonClick;
	private GameObject ButtonSoundObject;
	// Use this for initialization
	void Start () {
		// This overwrites the public field with the scene's SceneSwitcher, so any value set in the
		// Inspector is replaced.
		SceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher>();
		// Start makes the same SceneSwitcher call as the back button and passes this panel.
		SceneSwitcher.LoadMainMenuScene (this.gameObject);
		ButtonSoundObject = GameObject.Find ("ButtonSoundObject");
		CareerModeButton.GetComponent<DialogButton> ().TouchDown_Click_Event += CareerModeButton_OnClick;
		FreeModeButton.GetComponent<DialogButton> ().TouchDown_Click_Event += FreeModeButton_OnClick;
		BackButton.GetComponent<DialogButton> ().TouchDown_Click_Event += BackButton_OnClick;
	}

	public void CareerModeButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play ();
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		SceneSwitcher.LoadLevelSelectionScene (this.gameObject);
	}

	public void FreeModeButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play ();
		// Free mode shows the banner again when ads are on and the platform is mobile, sets the
		// mode, and then loads the Game scene directly, without level selection.
		if(GameConstants.isAdsEnabled)
		{
           if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				MoPubAds.showBanner();
			}
		}
		Debug.Log("moide");
		GameConstants.CurrentGameMode = GameMode.FreeMode;
		Application.LoadLevel("Game");
	}
	
	public void BackButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play ();
		SceneSwitcher.LoadMainMenuScene (this.gameObject);
	}

}
