/// <summary>
/// The rider skin the preview bike shows on the bike-selection screen.
/// </summary>
public class menuBike2 {

	public static int count;
}
