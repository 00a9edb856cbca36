// The build's scenes in their build order: the splash is index 0. Each set-up is in its own file.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		if (System.Linq.Enumerable.Any(Engine.SceneNames)) return;
		Engine.AddScene("splash", Splash);
		Engine.AddScene("mainMenu3", MainMenu);
		Engine.AddScene("bikeSelectLevel 2", BikeSelect);
		Engine.AddScene("endlessMode", EndlessMode);
		Engine.AddScene("heavybikeGame", HeavybikeGame);
		Engine.AddScene("knockout", Knockout);
		Engine.AddScene("heavybikeGameNew", HeavybikeGameNew);
		Engine.AddScene("sceneNewEnv", SceneNewEnv);
		Engine.AddScene("heavyBikeEnvoirment", HeavyBikeEnvoirment);
		Engine.AddScene("newEnvRace", NewEnvRace);
	}

	static void Splash() => Kit.Add<splashScreen>(Kit.Obj("splash"));
}
