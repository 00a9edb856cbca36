/// <summary>
/// The bike chosen on the bike-selection screen, kept across scenes.
/// </summary>
public class bikeSelection {

	public static int bikeCount;
	public static bool GameMode;
}
