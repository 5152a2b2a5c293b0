/// <summary>
/// Set once a bullet hits an enemy riding the car body.
/// </summary>
public class BulletRotate {

	public static bool dontStop;
}
