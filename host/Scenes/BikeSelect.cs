// bikeSelectLevel 2: the road and the rider preview.
using UnityEngine;

public static partial class Scenes
{
	static void BikeSelect()
	{
		Ads();
	}
}
