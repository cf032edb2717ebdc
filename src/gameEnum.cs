/// <summary>
/// PlayerPrefs keys, "true" once that bike is unlocked.
/// </summary>
public static class gameEnum {
	public static string Bike2UnLocked = "Bike2UnLocked";
	public static string Bike3UnLocked = "Bike3UnLocked";
	public static string Bike4UnLocked = "Bike4UnLocked";
	public static string Bike5UnLocked = "Bike5UnLocked";
}
