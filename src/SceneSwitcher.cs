using UnityEngine;

/// <summary>
/// Switches between the menu panels; the weapon selection is a scene of its own.
/// </summary>
public class SceneSwitcher : MonoBehaviour
{
		public GameObject MainMenuScene;
		public GameObject LevelSelectionScene;

		public void LoadMainMenuScene (GameObject current)
		{
				current.SetActive (false);
				MainMenuScene.SetActive (true);
		}

		public void LoadLevelSelectionScene (GameObject current)
		{
				current.SetActive (false);
				LevelSelectionScene.SetActive (true);
		}

		public void LoadWeaponSelectionScene (GameObject current)
		{
				current.SetActive (false);
				Application.LoadLevel ("WeaponSelectionScene");
		}

		public GameObject GetMainMenuScene ()
		{
				return MainMenuScene;
		}
}
