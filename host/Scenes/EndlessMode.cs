// endlessMode: the fat-guy endless run.
using UnityEngine;

public static partial class Scenes
{
	static void EndlessMode()
	{
		Ads();
	}
}
