// heavybikeGameNew: the tall-guy missions: heavybikeGame's scene with a "lapComplete" trigger ahead.
using UnityEngine;

public static partial class Scenes
{
	static void HeavybikeGameNew()
	{
		Ads();
		GameObject player = TallRun.Build();
		GameObject lap = Kit.Obj("lapComplete", null, player.transform.position + new Vector3(0, 0, 600));
		Kit.Box(lap, new Vector3(20, 5, 2), trigger: true);
	}
}
