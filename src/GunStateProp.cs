/// <summary>
/// What the gun is doing; GameManager only takes slider input while it is idle.
/// </summary>
public enum GunStateProp {
	idle,
	shooting,
	reloading
}
