// mainMenu3: the menu script with its music, and the showcase.
using System.Linq;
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

		// The showcase: two bikes chaining their clips, the engine sound, a bike riding up the road
		// (it carries the menutrack trigger that the markers leave) and the scrolling props.
		ShowBike("bike1", -3);
		ShowBike("bike2", 3).AddComponent<AudioSource>();
		GameObject engine = Kit.Obj("engineSound");
		engine.AddComponent<AudioSource>();
		Kit.Add<soundPlay>(engine);

		// menuMove drives it along its local back, turned round here to ride up the road (+z).
		GameObject rider = MenuBike("menuBike", new Vector3(1748.389f, -290.0085f, 556.05212f));
		rider.transform.rotation = Quaternion.Euler(0, 180, 0);
		menuMove move = Kit.Add<menuMove>(rider);
		move.race = MenuClips(rider, ("race", 1))[0];
		(move.wheelFL, move.wheelRL) = MenuWheels(rider);
		Kit.Add<bikemovement>(rider);
		Kit.Body(rider);
		Kit.Box(rider, new Vector3(1, 1, 2), true);
		menutrack track = Kit.Add<menutrack>(rider);
		track.Track = Enumerable.Range(0, 4).Select(i => MenuPrefab("Track" + i)).ToArray();
		track.TimeFinishLine = MenuPrefab("TimeFinishLine");
		Kit.Box(track.TimeFinishLine, new Vector3(40, 20, 1));

		GameObject camera = Kit.Obj("Main Camera", null, new Vector3(0, 2, -10));
		camera.AddComponent<Camera>();
		Kit.Add<cameraa>(camera).child = Kit.Obj("cameraChild", camera.transform).transform;
		Kit.Add<BgTranslate>(Kit.Obj("background"));
		Kit.Add<RocksMove>(Kit.Obj("rocks"));
		Kit.Add<trackMove>(Kit.Obj("roadStrip"));
		Kit.Add<tracktranslate>(Kit.Obj("road"));
		Kit.Add<rotate>(Kit.Obj("windmill"));

		GameObject left = MenuBike("runner1", new Vector3(-6, 0, 5));
		run r = Kit.Add<run>(left);
		r.race1 = MenuClips(left, ("race1", 1))[0];
		r.player = left.transform.Find("biker");
		(r.wheelFL, r.wheelRL) = MenuWheels(left);
		GameObject right = MenuBike("runner2", new Vector3(6, 0, 5));
		runing g = Kit.Add<runing>(right);
		g.race1 = MenuClips(right, ("race1", 1))[0];
		g.player = right.transform.Find("biker");
		g.xScale = true;
		(g.wheelFL, g.wheelRL) = MenuWheels(right);
	}

	/// <summary>A menuAnimate bike: its rider plays the punch, one-wheel, kick and stunt clips; it
	/// is at scale 1.5, the size at which menuAnimate mirrors it.</summary>
	static GameObject ShowBike(string name, float x)
	{
		GameObject bike = MenuBike(name, new Vector3(x, 0, 0));
		bike.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		menuAnimate show = Kit.Add<menuAnimate>(bike);
		show.player = bike.transform.Find("biker");
		AnimationClip[] c = MenuClips(show.player.gameObject, ("punch", 1.5f), ("onewheeling", 2), ("kick", 1), ("stunt1", 2));
		(show.punch, show.onewheeling, show.kick, show.stunt1) = (c[0], c[1], c[2], c[3]);
		(show.wheelFL, show.wheelRL) = MenuWheels(bike);
		show.mainshadow = Kit.Obj("mainshadow", bike.transform);
		show.tyreShadow = Kit.Obj("tyreShadow", bike.transform);
		return bike;
	}

	/// <summary>A bike with its two wheels and its rider ("biker").</summary>
	static GameObject MenuBike(string name, Vector3 at)
	{
		GameObject bike = Kit.Obj(name, null, at);
		Kit.Obj("wheelFL", bike.transform);
		Kit.Obj("wheelRL", bike.transform);
		Kit.Obj("biker", bike.transform);
		return bike;
	}

	static (Transform, Transform) MenuWheels(GameObject bike) => (bike.transform.Find("wheelFL"), bike.transform.Find("wheelRL"));

	/// <summary>Adds the clips to the object's Animation and gives them back, for the script's fields.</summary>
	static AnimationClip[] MenuClips(GameObject go, params (string name, float length)[] clips)
	{
		Animation a = Kit.Anim(go, clips);
		return clips.Select(c => a[c.name].clip).ToArray();
	}

	/// <summary>An empty object taken out of the scene, for Instantiate.</summary>
	static GameObject MenuPrefab(string name)
	{
		GameObject go = Kit.Obj(name);
		Engine.MakePrefab(go);
		return go;
	}
}
