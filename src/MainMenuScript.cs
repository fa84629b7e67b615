/*
 * Runs the main menu and its level-selection panel in one scene. Awake decides from PlayerPrefs
 * whether ads are on and, on mobile, starts the banner and preloads interstitials. Start looks up
 * the buttons by name and subscribes handlers to each DialogButton's TouchDown_Click_Event. It
 * also numbers the mission buttons through Tagging. A mission tap either moves the selection
 * highlight or opens a locked-mission dialog that disables every 'Button'-tagged button until its
 * OK button re-enables them. The remove-ads and restore buttons start Store calls, and the Store's
 * result events hide those buttons. On Android, Escape shows a native exit dialog prepared in
 * Start.
 */
using System.Runtime.InteropServices;
using UnityEngine;
public class MainMenuScript : MonoBehaviour
{
		private DialogButton button_likeit;
		private DialogButton button_notnow;
		private DialogButton removeAdsButton;
		private DialogButton restoreButton;
		/// <summary>
		/// Created only on Android in Start, and Update calls it only on Android, so on other
		/// platforms it stays null and is never used.
		/// </summary>
		private AndroidJavaClass exitClass;
		private AndroidJavaObject exitClassObject;
		private GameObject lockedMissionDialog;
		public GameObject levelSelectionScene;
		public GameObject MainMenuScene;
		/// <summary>
		/// The mission button currently shown as Selected; it starts as Mission{missionIndex} and
		/// is replaced on each tap of an unlocked mission.
		/// </summary>
		private GameObject selectedMission;
		private TextMesh text_cash;
		private TextMesh text_rank;
		private GameObject ButtonSoundObject;
		private GameObject Logo;
		private GameObject PlayButton;
		/// <summary>
		/// levelIndex is the level number used in the "l{level}m{mission}" unlock keys and the
		/// "Level{level}" scene name; both start at 1.
		/// </summary>
		private int levelIndex = 1, missionIndex = 1;
		private SceneSwitcher sceneSwitcher;

		/// <summary>
		/// "__Internal" binds to a function linked into the app binary itself rather than to a
		/// separate library.
		/// </summary>
		[DllImport("__Internal")]
		private static extern void sendMail (string subject);
		#region Applicationlifecycle
		private void OnApplicationQuit ()
		{
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
				}
		}

		/// <summary>
		/// When the app resumes on a mobile device (pauseStatus false), analytics is set up again
		/// through AGameUtils.initAnalytics.
		/// </summary>
		private void OnApplicationPause (bool pauseStatus)
		{
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						if (!pauseStatus) {
								AGameUtils.initAnalytics ();
						}
				}
		}
		#endregion
		void Awake ()
		{
				// Ads default to on each time the menu wakes; only a stored showAds of exactly -1
				// turns them off, and a missing key reads as 0, which leaves them on.
				GameConstants.isAdsEnabled = true;
				if (PlayerPrefs.GetInt ("showAds") == -1) {
						GameConstants.isAdsEnabled = false;
				}

				// On mobile, the top-center banner is created and shown and four interstitial
				// units are loaded by id for later showAd calls; this runs whatever isAdsEnabled
				// holds.
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
						MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopCenter);
						MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
						MoPubAds.loadAd (MoPubAds._interstitialOnPause);
						MoPubAds.loadAd (MoPubAds._interstitialOnExit);
		                MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		                
		                MoPubAds.showBanner();
				}
		}
		/// <summary>
		/// Unity runs OnEnable before Start, so on the first enable restoreButton is still null and
		/// this does nothing; it only takes effect on later re-enables.
		/// </summary>
		private void OnEnable ()
		{
				if (restoreButton != null) {
						if (GameConstants.isRestoreButtonDisabled ()) {
								restoreButton.gameObject.SetActive (false);
						}
						Debug.Log ("MainMenu OnEnable()");
				}
		}

		void Start ()
		{
				// GameObject.Find returns null for missing or inactive objects, so SceneSwitcher
				// and PlayButton must be active in the scene or these lines throw.
				sceneSwitcher = GameObject.Find ("SceneSwitcher").GetComponent<SceneSwitcher> ();
				PlayButton = GameObject.Find ("PlayButton");
				PlayButton.GetComponent<DialogButton> ().TouchDown_Click_Event += playButton_OnClickListener;

				// The restore and remove-ads buttons are optional; each one that exists is shown
				// only while ads are enabled.
				if (GameObject.Find ("RestoreButton")) {
						restoreButton = GameObject.Find ("RestoreButton").GetComponent<DialogButton> ();
						restoreButton.TouchDown_Click_Event += RestoreButton_OnClick;
						restoreButton.gameObject.SetActive (GameConstants.isAdsEnabled);
				}
				if (GameObject.Find ("RemoveAdsButton")) {
						removeAdsButton = GameObject.Find ("RemoveAdsButton").GetComponent<DialogButton> ();
						removeAdsButton.TouchDown_Click_Event += RemoveAdsButton_OnClick;
						removeAdsButton.gameObject.SetActive (GameConstants.isAdsEnabled);

				}
				ButtonSoundObject = GameObject.Find ("ButtonSoundObject");
				// AddClickListener skips any of these four buttons that Find does not return.
				AddClickListener (GameObject.Find ("StoreButton"), storeButton_OnClickListener);
				AddClickListener (GameObject.Find ("MoreButton"), moreButton_OnClickListener);
				AddClickListener (GameObject.Find ("FeedbackButton"), feedbackButton_OnClickListener);
				AddClickListener (GameObject.Find ("RateusButton"), RateusButton_OnClickListener);
				// The click handlers only start a purchase or a restore; these listeners react
				// when the Store reports the result.
				Store.SuccessfullPurchaseEvent += StoreSuccessfullPurchaseEventListener;
				Store.SuccessRestoreEvent += StoreSuccessRestoreEventListener;

				// The level-selection panel is hidden here, so its buttons are reached through it.
				Transform levels = levelSelectionScene.transform;
				AddClickListener (levels.Find ("GameStartButton").gameObject, GameStartButton_OnClickListener);
				// Mission buttons are numbered upward from 1 until the first missing name, so
				// Mission1 to Mission3 with no Mission4 gets Tagging 1, 2 and 3; a gap in the
				// numbering ends the loop there.
				for (int m = 1; levels.Find ("Mission" + m) != null; m++) {
						DialogButton mission = levels.Find ("Mission" + m).GetComponent<DialogButton> ();
						mission.Tagging = m;
						mission.TouchDown_Click_Event += missionSelectionButton_OnClickListener;
				}
				// missionIndex starts at 1, so Mission1 is the first selection and must exist, or
				// .gameObject throws on the null result.
				selectedMission = levels.Find ("Mission" + missionIndex).gameObject;
				lockedMissionDialog = levels.Find ("LockedMissionDialog").gameObject;
				AddClickListener (lockedMissionDialog.transform.Find ("OkButton").gameObject, lockedMissionOkButton_OnClickListener);
				lockedMissionDialog.SetActive (false);

				PlayerPrefs.Save ();
				if (Application.platform == RuntimePlatform.Android) {
						// The Java object is fetched once through the class's static instance
						// method, and its exit dialog is created here so that Update only has to
						// show it.
						exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
						exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
						exitClassObject.Call ("CreateExitDialog");
				}
		}

		/// <summary>
		/// Unity's bool conversion makes a null or destroyed button skip silently, but a button
		/// without a DialogButton component would still throw.
		/// </summary>
		private void AddClickListener (GameObject button, System.Action<GameObject> listener)
		{
				if (button) {
						button.GetComponent<DialogButton> ().TouchDown_Click_Event += listener;
				}
		}

		public void RestoreButton_OnClick (GameObject sender)
		{
				PlayButtonSound ();
				Store.RestorePurchases ();
		}

		/// <summary>
		/// The button is found by name again; once it is deactivated, Find no longer returns it, so
		/// later restore events do nothing.
		/// </summary>
		public void StoreSuccessRestoreEventListener (string productId)
		{
				if (GameObject.Find ("RestoreButton") != null) {
						GameObject.Find ("RestoreButton").SetActive (false);
				}
		}

		public void RemoveAdsButton_OnClick (GameObject sender)
		{
				PlayButtonSound ();
				// The product id is the package name plus ".removeads", the same string the
				// purchase listener compares against.
				Store.Purchase (AGameUtils.PACKAGE_NAME + ".removeads");
		}

		/// <summary>
		/// Purchases of any other product id are ignored; for remove-ads, GameConstants turns ads
		/// off and the button is hidden if it was found in Start.
		/// </summary>
		public void StoreSuccessfullPurchaseEventListener (string productId)
		{
				if (productId == AGameUtils.PACKAGE_NAME + ".removeads") {
						Debug.Log ("StoreSuccessPurchaseEventListener " + AGameUtils.PACKAGE_NAME + ".removeads");
						GameConstants.DisableAds ();
						if (removeAdsButton != null) {
								removeAdsButton.gameObject.SetActive (false);
						}
				}
		}

		
		/// <summary>
		/// A mission is unlocked when PlayerPrefs holds 1 under "l{level}m{mission}"; for example,
		/// level 1 mission 3 reads key l1m3. A missing key reads 0, so a mission stays locked until
		/// that key is stored as 1.
		/// </summary>
		private void missionSelectionButton_OnClickListener (GameObject sender)
		{
				PlayButtonSound ();
				int mission = sender.GetComponent<DialogButton> ().Tagging;
				if (PlayerPrefs.GetInt ("l" + levelIndex + "m" + mission) == 1) {
						// Only the level number goes to GameConstants; the chosen mission is kept
						// only as the selectedMission object.
						GameConstants.levelNo = levelIndex;
						// The old selection returns to Normal before the new one turns Selected;
						// tapping the mission that is already selected does both steps on the same
						// button and leaves it Selected.
						selectedMission.GetComponent<DialogButton> ().Normal ();
						sender.GetComponent<DialogButton> ().Selected ();
						selectedMission = sender;
				} else {
						// While the locked dialog is open, every object tagged 'Button' is
						// switched off through its DialogButton; any tagged object without that
						// component would make this loop throw.
						sender.GetComponent<DialogButton> ().Normal ();
						lockedMissionDialog.SetActive (true);
						GameObject[] allObject = GameObject.FindGameObjectsWithTag ("Button");
						for (int i = 0; i < allObject.Length; i++) {
								allObject [i].GetComponent<DialogButton> ().SetActive (false);
						}
				}
		}

		/// <summary>
		/// The tagged buttons are collected before the dialog is hidden, because
		/// FindGameObjectsWithTag only returns active objects, so tagged buttons inside the dialog
		/// are still included.
		/// </summary>
		public void lockedMissionOkButton_OnClickListener (GameObject sender)
		{
				PlayButtonSound ();
				GameObject[] allObject = GameObject.FindGameObjectsWithTag ("Button");
				lockedMissionDialog.SetActive (false);
				for (int i = 0; i < allObject.Length; i++) {
						allObject [i].GetComponent<DialogButton> ().SetActive (true);
				}
		}

		/// <summary>
		/// On Android this opens the store page for AGameUtils.PACKAGE_NAME without a click sound;
		/// on other platforms it only plays the sound.
		/// </summary>
		public void RateusButton_OnClickListener (GameObject sender)
		{
				if (Application.platform == RuntimePlatform.Android) {
						Application.OpenURL ("market://details?id=" + AGameUtils.PACKAGE_NAME);
						
				} else {
						PlayButtonSound ();
				}
		}

		void Update ()
		{
				// Escape, which is also the Android back key, opens the native exit dialog only
				// while this menu object is active; with a connection and ads enabled, the exit
				// interstitial is shown as well.
				if (Input.GetKeyUp (KeyCode.Escape)) {
						if (Application.platform == RuntimePlatform.Android) {
								if (this.gameObject.activeSelf) {
										if (Utils.isInternetConnected ()) {
												exitClassObject.Call ("ShowExitDialog");
												if (GameConstants.isAdsEnabled) {
														if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
																MoPubAds.showAd (MoPubAds._interstitialOnExit);
														}
												}
												Debug.Log ("End");

										} else {
												exitClassObject.Call ("ShowExitDialog");
										}
								}
						}
				}
		}

		/// <summary>
		/// Switches panels within the same scene instead of loading one; Start has already wired
		/// the level-selection buttons while that panel was hidden.
		/// </summary>
		private void playButton_OnClickListener (GameObject obj)
		{
				GameConstants.CurrentGameMode = GameMode.CareerMode;
				MainMenuScene.SetActive (false);
				levelSelectionScene.SetActive (true);
				PlayButtonSound ();
				
		}

		/// <summary>
		/// The chosen level reaches the next scene only through PlayerPrefs "selectedLevel" (for
		/// example "Level1" when levelIndex is 1), so Save runs before the load.
		/// </summary>
		private void GameStartButton_OnClickListener (GameObject sender)
		{
				PlayButtonSound ();
				PlayerPrefs.SetString ("selectedLevel", "Level" + levelIndex);
				PlayerPrefs.Save ();
				Application.LoadLevel ("WeaponSelectionScene");
		}

		private void storeButton_OnClickListener (GameObject sender)
		{
				// The store button opens the weapon-selection screen through SceneSwitcher and
				// passes it SceneSwitcher's own main-menu scene.
				sceneSwitcher.LoadWeaponSelectionScene (sceneSwitcher.GetMainMenuScene ());
				PlayButtonSound ();
		}

		private void moreButton_OnClickListener (GameObject obj)
		{
				PlayButtonSound ();
				Debug.Log ("more");
				Application.OpenURL (AGameUtils.MORE_APPS_URL);
		}

		private void feedbackButton_OnClickListener (GameObject obj)
		{
				PlayButtonSound ();
				SendFeedbackMail ();
		}

		/// <summary>
		/// A new Java bridge is created on every call, and the subject, package name, version and
		/// address from AGameUtils are passed to sendEmail.
		/// </summary>
		public void SendFeedbackMail ()
		{
				AndroidJavaClass myActivityClassForEmail = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
				AndroidJavaObject myClassInstance = myActivityClassForEmail.CallStatic<AndroidJavaObject> ("instance");
				myClassInstance.Call ("sendEmail", AGameUtils.EMAIL_SUBJECT, AGameUtils.PACKAGE_NAME, AGameUtils.EMAIL_VERSION, AGameUtils.EMAIL_ID);
		}

		
		/// <summary>
		/// ButtonSoundObject is found once in Start, so every handler that calls this needs that
		/// object to exist and to carry an AudioSource.
		/// </summary>
		private void PlayButtonSound ()
		{
				ButtonSoundObject.audio.Play ();
		}
}
