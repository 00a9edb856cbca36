// knockout: the fat-guy missions: the endless run's scene with a "lapComplete" trigger ahead.
using UnityEngine;

public static partial class Scenes
{
	static void Knockout()
	{
		Ads();
		GameObject rider = FatguyRun();
		Kit.Box(Kit.Obj("lapComplete", null, rider.transform.position + new Vector3(0, 0, 1000)), new Vector3(20, 6, 4), true);
	}
}
