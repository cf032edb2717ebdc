/// <summary>
/// Which wheels the engine drives.
/// </summary>
public enum JWheelDrive {
	Front,
	Back,
	All
}
