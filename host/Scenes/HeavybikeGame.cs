// heavybikeGame: the tall-guy endless run.
using UnityEngine;

public static partial class Scenes
{
	static void HeavybikeGame()
	{
		Ads();
	}
}
