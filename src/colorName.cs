/// <summary>
/// The channel a ColorValues entry stands for.
/// </summary>
public enum colorName {
	red,
	green,
	blue
}
