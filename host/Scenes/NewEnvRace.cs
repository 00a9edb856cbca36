// newEnvRace: the race of newEnvPlayercontrol.
using UnityEngine;

public static partial class Scenes
{
	static void NewEnvRace()
	{
		Ads();
	}
}
