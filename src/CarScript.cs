/// <summary>
/// Set once an enemy riding the car body is hit, so the car stops.
/// </summary>
public class CarScript {

	public static bool carStop;
}
