// sceneNewEnv: the fat-guy race against rivals.
using UnityEngine;

public static partial class Scenes
{
	static void SceneNewEnv()
	{
		Ads();
	}
}
