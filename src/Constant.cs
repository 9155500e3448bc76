using UnityEngine;

/// <summary>
/// The mission flags that outlive scene loads, the PlayerPrefs keys, and the data of the 10 levels.
/// </summary>
public class Constant {

	public static int killEnemy;
	public static int TotalEnemy;
	public static int CurrentLevelNo;
	public static int RateUsCount;

	public static bool isLevelFail;
	public static bool gamepause;
	public static bool isGameComplete;
	public static bool isGameOver;
	public static bool isLevelUp;
	public static bool isTimeUp;
	public static bool isBombDisplay;
	public static bool isAdDisplayOnRestart;
	public static bool isAdDisplayOnMainMenu;
	public static bool isTimeStart;
	public static bool isMoveToLevelSelection;

	public const string _CurrentLevel = "CurrentLevel";
	public const string _LevelCompleted = "LevelCompleted";

	/// <summary>
	/// The seconds and the enemy count of each level, indexed by level number minus one.
	/// </summary>
	public static int[] timeArr = { 120, 150, 180, 180, 210, 240, 240, 270, 300, 300 };
	public static int[] enemyArr = { 3, 4, 4, 5, 5, 6, 6, 7, 7, 8 };
}
