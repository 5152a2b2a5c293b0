/// <summary>
/// PlayerPrefs keys of the zombie mode; each key is its own name.
/// </summary>
public class GameEnums {

	public static string currentWaveNoScene1 = "currentWaveNoScene1";
	public static string currentWaveNoScene2 = "currentWaveNoScene2";
	public static string currentWaveNoScene3 = "currentWaveNoScene3";
	public static string moneyInTheBank = "moneyInTheBank";
	public static string TotalUnlockedEnvironments = "TotalUnlockedEnvironments";
	public static string unlockdGuns = "unlockdGuns";
	public static string playerHealth = "playerHealth";
	public static string ShownGameHelp = "ShownGameHelp";

	/// <summary>
	/// The scene the player came from.
	/// </summary>
	public static string prevScreen;
}
