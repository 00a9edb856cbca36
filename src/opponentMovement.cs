/// <summary>
/// Crash state shared by the endless riders with the booster: a crashed or skipping player.
/// </summary>
public class opponentMovement {

	public static bool playerCrashed;
	public static bool skip;
}
