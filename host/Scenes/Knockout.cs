// knockout: the fat-guy missions.
using UnityEngine;

public static partial class Scenes
{
	static void Knockout()
	{
		Ads();
	}
}
