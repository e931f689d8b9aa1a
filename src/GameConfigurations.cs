/*
 * Static defaults for the total level count and for the number of levels unlocked at start.
 */
using UnityEngine;

public class GameConfigurations {
	public static int TotalLevels = 10;
	public static int UnlockedLevelsAtStart = 1;

}
