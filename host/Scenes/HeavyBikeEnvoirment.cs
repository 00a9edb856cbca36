// heavyBikeEnvoirment: the tall-guy race against rivals.
using UnityEngine;

public static partial class Scenes
{
	static void HeavyBikeEnvoirment()
	{
		Ads();
	}
}
