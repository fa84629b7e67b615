/*
 * Wraps an int array; GetLevelValue returns -1 while it is null.
 */
using UnityEngine;

public class MissionLevels{
	public int[] levelValues;

	public int     GetLevelValue(int index)
	{
		if(levelValues != null)
		return levelValues[index];
		else
			return -1;
	}

}
