/// <summary>
/// The game's own ad and store settings, read by the main menu, the garage and the levels.
/// </summary>
public static class Adpack {
	public const string AD_MOB_ID = "YOUR_AD_MOB_ID";
	public const string AD_MOB_INTERSTITIAL_ID = "YOUR_AD_MOB_INTERSTITIAL_ID";
	public const string PACKAGE_NAME = "com.example.robot_truck_transport";
}
