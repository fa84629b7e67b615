using UnityEngine;

/// <summary>
/// Checks the reported stats against the mission's objectives in order; the last one completes the mission.
/// </summary>
public class AirCraftHandler : MonoBehaviour
{
		public MissionLevels missionLevels = new MissionLevels ();
		private int objective;

		void Awake ()
		{
				GameConstants.isGameOver = false;
				GameConstants.isCrashed = false;
		}

		public void CheckMissionStat (int stat)
		{
				// Once the last objective is met the game is over, so no value past it is read.
				if (!GameConstants.isGameOver && stat == missionLevels.GetLevelValue (objective)) {
						objective++;
						Debug.Log ("Objective " + objective + " done: " + stat);
						if (objective == missionLevels.levelValues.Length) {
								MissionCompleted ();
						}
				}
		}

		public void RescuingPeopleObjectiveCompleted ()
		{
				MissionCompleted ();
		}

		private void MissionCompleted ()
		{
				GameConstants.isGameOver = true;
				Debug.Log ("Mission completed");
		}
}
