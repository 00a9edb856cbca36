/// <summary>
/// How many cars the run has hidden; the run screens set it back to 0.
/// </summary>
public class hideit {

	public static int carCount;
}
