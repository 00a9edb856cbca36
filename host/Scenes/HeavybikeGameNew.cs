// heavybikeGameNew: the tall-guy missions.
using UnityEngine;

public static partial class Scenes
{
	static void HeavybikeGameNew()
	{
		Ads();
	}
}
