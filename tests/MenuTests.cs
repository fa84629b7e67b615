/*
 * Tests the main menu and mode selection scripts by building a bare scene of named button objects,
 * sending Unity messages such as Start, OnEnable and OnMouseDown by hand, and then checking scene
 * objects, prefs, ad and store state and console output. SceneTest's constructor resets all of
 * that shared state before each test, so each test sets the platform, prefs or purchases it needs
 * and then starts the menu. Buttons are looked up by name, so these names must match the ones the
 * scripts search for.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Creates the menu and parents each named button under it before sending Start, so Start sees
	/// those buttons. A test that needs other buttons must pass them here rather than add them
	/// later.
	/// </summary>
	private static MainMenuScript StartMenu (params string[] buttons)
	{
		MainMenuScript menu = Host.Menu ();
		foreach (string button in buttons) {
			Host.Button (button, menu.transform);
		}
		Host.Send ("Start", menu.gameObject);
		return menu;
	}

	private static bool SoundPlayed ()
	{
		// Fails with a null reference if no ButtonSoundObject is in the scene, so call it only
		// after the menu has started.
		return GameObject.Find ("ButtonSoundObject").audio.isPlaying;
	}

	[Fact]
	public void StartUpOnAndroidSetsUpAdsStoreButtonsAndExitDialog ()
	{
		// The platform is set before the menu starts, because ads, store buttons and the exit
		// dialog are expected only on Android.
		Application.platform = RuntimePlatform.Android;
		MainMenuScript menu = null;
		// The exit dialog call leaves no scene object behind, so it is checked through the console
		// text captured during Start.
		string output = Output (() => menu = StartMenu ("RestoreButton", "RemoveAdsButton"));
		Assert.True (GameConstants.isAdsEnabled);
		Assert.True (MoPubAds.isBannerShown);
		Assert.Equal (4, MoPubAds.loaded.Count);
		Assert.True (Shown ("RestoreButton") && Shown ("RemoveAdsButton"));
		Assert.Contains ("com.unity.exitdialog.MainActivity.CreateExitDialog()", output);

		GameConstants.DisableAds ();
		// OnEnable is sent by hand to rerun the menu's check once ads are off, which should remove
		// the restore button.
		menu.gameObject.SendMessage ("OnEnable");
		Assert.False (Shown ("RestoreButton"));
	}

	[Fact]
	public void StartUpWithAdsRemovedHidesStoreButtons ()
	{
		// A showAds value of -1 is what a bought remove-ads purchase writes, as a later test
		// checks, so this starts the menu as if ads were already bought off.
		PlayerPrefs.SetInt ("showAds", -1);
		StartMenu ("RestoreButton", "RemoveAdsButton");
		Assert.False (GameConstants.isAdsEnabled);
		Assert.False (MoPubAds.isBannerShown);
		Assert.False (Shown ("RestoreButton") || Shown ("RemoveAdsButton"));
	}

	[Fact]
	public void PlayShowsLevelSelectionInCareerMode ()
	{
		MainMenuScript menu = StartMenu ();
		// FreeMode is set first so the next assertion proves that Play switches the mode to career
		// mode.
		GameConstants.CurrentGameMode = GameMode.FreeMode;
		Press ("PlayButton");
		Assert.Equal (GameMode.CareerMode, GameConstants.CurrentGameMode);
		Assert.False (menu.MainMenuScene.activeSelf);
		Assert.True (menu.levelSelectionScene.activeSelf);
		Assert.True (SoundPlayed ());
	}

	[Fact]
	public void UnlockedMissionBecomesSelected ()
	{
		// Only missions 1 and 2 of level 1 are marked unlocked, so pressing Mission1 after
		// Mission2 shows that only one mission stays selected.
		PlayerPrefs.SetInt ("l1m1", 1);
		PlayerPrefs.SetInt ("l1m2", 1);
		StartMenu ();
		Press ("PlayButton");
		Press ("Mission2");
		Assert.True (GameObject.Find ("Mission2").GetComponent<DialogButton> ().isSelected);
		Assert.Equal (1, GameConstants.levelNo);
		Press ("Mission1");
		Assert.False (GameObject.Find ("Mission2").GetComponent<DialogButton> ().isSelected);
		Assert.False (Shown ("LockedMissionDialog"));
	}

	[Fact]
	public void LockedMissionOpensDialogAndDisablesButtonsUntilOk ()
	{
		PlayerPrefs.SetInt ("l1m1", 1);
		StartMenu ();
		Press ("PlayButton");
		Press ("Mission3");
		Assert.True (Shown ("LockedMissionDialog"));
		// All objects tagged Button must be disabled while the dialog is open.
		Assert.All (GameObject.FindGameObjectsWithTag ("Button"), b => Assert.False (b.GetComponent<DialogButton> ().enabled));
		// SendMessage also reaches disabled components, so this checks that the disabled button
		// itself ignores the press.
		Press ("Mission1");
		Assert.False (GameObject.Find ("Mission1").GetComponent<DialogButton> ().isSelected);
		Press ("OkButton");
		Assert.False (Shown ("LockedMissionDialog"));
		Assert.All (GameObject.FindGameObjectsWithTag ("Button"), b => Assert.True (b.GetComponent<DialogButton> ().enabled));
	}

	[Fact]
	public void GameStartSavesLevelAndLoadsWeaponSelection ()
	{
		StartMenu ();
		Press ("PlayButton");
		Press ("GameStartButton");
		Assert.Equal ("Level1", PlayerPrefs.GetString ("selectedLevel"));
		Assert.Equal ("WeaponSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void StoreButtonGoesToWeaponSelection ()
	{
		MainMenuScript menu = StartMenu ("StoreButton");
		AudioSource sound = GameObject.Find ("ButtonSoundObject").audio;
		Press ("StoreButton");
		Assert.False (menu.MainMenuScene.activeSelf);
		Assert.Equal ("WeaponSelectionScene", Application.loadedLevelName);
		Assert.True (sound.isPlaying);
	}

	[Fact]
	public void MoreAppsAndRateUsOpenTheirPages ()
	{
		StartMenu ("MoreButton", "RateusButton");
		Press ("RateusButton");
		// In the editor, Rate us opens no URL; it opens the market link only after the platform
		// becomes Android.
		Assert.Null (Application.openedURL);
		Assert.True (SoundPlayed ());
		Press ("MoreButton");
		Assert.Equal (AGameUtils.MORE_APPS_URL, Application.openedURL);
		Application.platform = RuntimePlatform.Android;
		Press ("RateusButton");
		Assert.Equal ("market://details?id=" + AGameUtils.PACKAGE_NAME, Application.openedURL);
	}

	[Fact]
	public void FeedbackCallsTheEmailPlugIn ()
	{
		StartMenu ("FeedbackButton");
		string output = Output (() => Press ("FeedbackButton"));
		Assert.Contains ("com.oas.emailcompose.EmailActivity.sendEmail(" + string.Join (", ", AGameUtils.EMAIL_SUBJECT,
			AGameUtils.PACKAGE_NAME, AGameUtils.EMAIL_VERSION, AGameUtils.EMAIL_ID) + ")", output);
	}

	[Fact]
	public void UnpaidRemoveAdsKeepsAds ()
	{
		StartMenu ("RemoveAdsButton");
		Press ("RemoveAdsButton");
		Assert.True (GameConstants.isAdsEnabled);
		Assert.True (Shown ("RemoveAdsButton"));
		Assert.False (GameConstants.isRestoreButtonDisabled ());
	}

	[Fact]
	public void BoughtRemoveAdsTurnsAdsOffForGoodAndOtherProductsAreIgnored ()
	{
		StartMenu ("RemoveAdsButton");
		// Buying another product must leave ads on, so only the package's removeads id counts.
		Store.bought.Add ("other.product");
		Store.Purchase ("other.product");
		Assert.True (GameConstants.isAdsEnabled);
		Store.bought.Add (AGameUtils.PACKAGE_NAME + ".removeads");
		Press ("RemoveAdsButton");
		Assert.False (GameConstants.isAdsEnabled);
		Assert.Equal (-1, PlayerPrefs.GetInt ("showAds"));
		Assert.False (Shown ("RemoveAdsButton"));
	}

	[Fact]
	public void RestoreHidesTheButtonOnlyOnSuccess ()
	{
		StartMenu ("RestoreButton");
		// With nothing bought, the restore attempt fails and the button stays.
		Press ("RestoreButton");
		Assert.True (Shown ("RestoreButton"));
		Store.bought.Add (AGameUtils.PACKAGE_NAME + ".removeads");
		Press ("RestoreButton");
		Assert.False (Shown ("RestoreButton"));
	}

	[Fact]
	public void BackOnAndroidShowsExitDialogWithInterstitialWhenOnline ()
	{
		Application.platform = RuntimePlatform.Android;
		MainMenuScript menu = StartMenu ();
		// Escape stays set as the released key for both frames, so only reachability differs
		// between them.
		Input.keyUp = KeyCode.Escape;
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.Contains ("ShowExitDialog", Output (() => Host.Frame (menu.gameObject)));
		Assert.Contains (MoPubAds._interstitialOnExit, MoPubAds.loaded);
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.Contains ("ShowExitDialog", Output (() => Host.Frame (menu.gameObject)));
		Assert.DoesNotContain (MoPubAds._interstitialOnExit, MoPubAds.loaded);
	}

	[Fact]
	public void ModeSelectionSwitchesPanelsAndModes ()
	{
		Application.platform = RuntimePlatform.Android;
		// Start is never sent to this menu, so only ModeSelection's Start runs.
		MainMenuScript menu = Host.Menu ();
		ModeSelection modes = Host.Create ("ModeSelection").AddComponent<ModeSelection> ();
		modes.CareerModeButton = Host.Button ("CareerModeButton", modes.transform);
		modes.FreeModeButton = Host.Button ("FreeModeButton", modes.transform);
		modes.BackButton = Host.Button ("BackButton", modes.transform);
		Host.Send ("Start", modes.gameObject);
		Assert.True (menu.MainMenuScene.activeSelf);
		// GameObject.Find sees only active objects, and a press can hide the panel, so it is
		// reactivated before each press.
		modes.gameObject.SetActive (true);
		Press ("CareerModeButton");
		Assert.Equal (GameMode.CareerMode, GameConstants.CurrentGameMode);
		Assert.True (menu.levelSelectionScene.activeSelf);
		Assert.True (SoundPlayed ());
		modes.gameObject.SetActive (true);
		Press ("BackButton");
		Assert.False (modes.gameObject.activeSelf);
		modes.gameObject.SetActive (true);
		Press ("FreeModeButton");
		Assert.Equal (GameMode.FreeMode, GameConstants.CurrentGameMode);
		Assert.True (MoPubAds.isBannerShown);
		Assert.Equal ("Game", Application.loadedLevelName);
	}
}
