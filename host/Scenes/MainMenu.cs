// mainMenu3: the menu script with its music, and the showcase.
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu()
	{
		Ads();
		GameObject music = Kit.Obj("BgMusic");
		music.AddComponent<AudioSource>();
		GameObject menu = Kit.Obj("MainMenu");
		menu.AddComponent<AudioSource>();
		MainMenuScript script = Kit.Add<MainMenuScript>(menu);
		script.BgMusic = music;
	}
}
