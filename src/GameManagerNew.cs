/// <summary>
/// Counts how often the menu opened the level page and the gun shop.
/// </summary>
public class GameManagerNew {

	public static int unLockLevelCount;
	public static int unLockGunsCount;
}
