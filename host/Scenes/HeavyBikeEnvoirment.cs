// heavyBikeEnvoirment: the tall-guy race against rivals.
// The riders stand in a track frame whose local y runs across the road and local z upwards, as
// the scripts read it (lane steps on local y, the flyover height on local z); the frame sits
// 3.115486 up, so the flyover's landing height -3.115486 puts a bike back on the road at y 0.
using UnityEngine;

public static partial class Scenes
{
	static readonly Quaternion TrackFrame = Quaternion.Euler(270, 0, 90);

	static void HeavyBikeEnvoirment()
	{
		Ads();
		GameObject playerRoot = Kit.Obj("PlayerRoot", null, new Vector3(0, 3.115486f, 0));
		playerRoot.transform.rotation = TrackFrame;
		GameObject player = Rider("Player", playerRoot.transform, new Vector3(2, 0, 0), "Player");
		Kit.Anim(player, Clips("idle", "race", "reverse", "kick", "punch", "death", "survive", "oneWheeling",
			"unstable", "boostAnimation", "stunt1", "stunt2", "stunt3"));
		foreach (string mesh in new[] { "biker-v3", "bike_crb" }) Part(mesh, player, Vector3.zero).AddComponent<Renderer>();
		Kit.Box(Part("backPoint", player, new Vector3(0, 0, -1.1f)), new Vector3(0.29f, 1.5f, 0.4f));
		GameObject rearWheel = Part("rearWheel1", player, new Vector3(0, -1, -0.6f));
		rearWheel.AddComponent<WheelCollider>().radius = 0.1f;
		Kit.Add<WheelSkidmarks>(rearWheel).enabled = false;
		GameObject raceSound = Part("raceSound", player, Vector3.zero);
		raceSound.AddComponent<AudioSource>();

		tallguyControls control = Kit.Add<tallguyControls>(player);
		control.player = player.transform;
		control.raceSound = raceSound;
		control.rearWheel1 = rearWheel.GetComponent<WheelCollider>();
		control.shiftParticle = Part("shiftParticle", player, Vector3.zero);
		control.shiftParticle2 = Part("shiftParticle2", player, Vector3.zero);
		control.smokePosition = Part("smokePosition", player, new Vector3(0, 0, -1.2f)).transform;
		control.smoke = Kit.Obj("smoke");
		Engine.MakePrefab(control.smoke);
		// The hitboxes sit on either side; flipping the rider's x scale swaps their sides.
		control.raycastpunch = Hitbox("raycastpunch", player, -1.2f);
		control.raycastkick = Hitbox("raycastkick", player, 1.2f);

		collision crash = Kit.Add<collision>(player);
		crash.player = player.transform;
		crash.raceobj = raceSound;
		crash.eventPoint = Part("eventPoint", player, new Vector3(0, 0.5f, 1.1f)).transform;
		crash.backHit = Part("backHit", player, new Vector3(0, 0.5f, -1.1f)).transform;
		Kit.Add<attackingRival>(player);
		// translate steers by moving its own object, the rider's frame, along local y.
		translate drive = Kit.Add<translate>(playerRoot);
		drive.childplayer = player.transform;
		drive.wheelFL = Part("wheelFL", player, new Vector3(0, -1, 0.6f)).transform;
		drive.wheelRL = Part("wheelRL", player, new Vector3(0, -1, -0.6f)).transform;

		// The grid, lanes 1.8 apart: bike1 a little ahead on the right, the others just behind the
		// player's start, so that all of them stay in reach and keep its pace. ObjectController
		// hides bike5 first and bike2 last, by KnockOutLevel.
		GameObject rivalFrame = Kit.Obj("Rivals", null, new Vector3(0, 3.115486f, 0));
		rivalFrame.transform.rotation = TrackFrame;
		var grid = new[] { new Vector3(3.8f, 0, 2), new Vector3(0.2f, 0, 1), new Vector3(5.6f, 0, 1), new Vector3(-1.6f, 0, 1), new Vector3(7.2f, 0, 0.5f) };
		var bikes = new GameObject[5];
		for (int i = 0; i < 5; i++) bikes[i] = Rival("bike" + (i + 1), rivalFrame.transform, grid[i], player.transform);
		for (int i = 0; i < 5; i++)
		{
			positioningText place = bikes[i].GetComponent<positioningText>();
			GameObject[] others = System.Array.FindAll(bikes, b => b != bikes[i]);
			(place.bike1, place.bike2, place.bike3, place.bike4) = (others[0].transform, others[1].transform, others[2].transform, others[3].transform);
		}

		Common common = Kit.Add<Common>(player);
		(common.bike1, common.bike2, common.bike3, common.bike4, common.bike5) = (bikes[0], bikes[1], bikes[2], bikes[3], bikes[4]);
		common.playerBike = player;
		ObjectController hide = Kit.Add<ObjectController>(Kit.Obj("ObjectController"));
		(hide.bike1, hide.bike2, hide.bike3, hide.bike4, hide.bike5) = (bikes[0].transform, bikes[1].transform, bikes[2].transform, bikes[3].transform, bikes[4].transform);

		tracks course = Kit.Add<tracks>(Kit.Obj("tracks"));
		course.finalLap = Kit.Obj("finalLap").transform;
		course.lapComplete = Gate("lapComplete", 0).transform;
		course.snowEnterance = Kit.Obj("snowEnterance").transform;
		for (int i = 0; i < 4; i++)
		{
			course.Track[i] = Kit.Obj("track" + (i + 1));
			Engine.MakePrefab(course.Track[i]);
		}
		Gate("flyoverStart", 400);
		Gate("flyoverend", 700);

		Kit.Add<graphicsStyle>(Kit.Obj("graphics"));
		Kit.Add<handleArrow>(Kit.Obj("handleArrow"));
		GameObject camera = Kit.Obj("Main Camera", null, new Vector3(2, 3, -5));
		camera.AddComponent<Camera>();
		camFollow follow = Kit.Add<camFollow>(camera);
		follow.target = follow.player = player.transform;
		// Off, as tallguyControls.camScript (never called) would turn it on: its Update reads the
		// endless rider's endlessTallguyControl, which this scene's player does not carry.
		follow.enabled = false;
	}

	/// <summary>A bike of the grid in the track frame: body box, physics held to the road, sound.</summary>
	static GameObject Rider(string name, Transform frame, Vector3 position, string tag)
	{
		GameObject go = Kit.Obj(name, frame, default, tag);
		go.transform.position = position;
		go.transform.localRotation = Quaternion.Euler(0, 0, 90);
		go.transform.localScale = new Vector3(1.5f, 1, 1);
		Kit.Box(go, new Vector3(0.8f, 3, 2));
		Kit.Body(go, false).constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Rival(string name, Transform frame, Vector3 position, Transform player)
	{
		GameObject go = Rider(name, frame, position, "Opponent");
		Kit.Anim(go, Clips("punch", "idle", "attack", "stunt", "race", "survive"));
		foreach (string mesh in new[] { "biker_fat-01", "bike_body" }) Part(mesh, go, Vector3.zero).AddComponent<Renderer>();
		opponentControl rival = Kit.Add<opponentControl>(go);
		rival.player = player;
		rival.opponent = go.transform;
		rival.eventPoint = Part("eventPoint", go, new Vector3(0, 0.5f, 1.1f)).transform;
		rival.wheelFL = Part("wheelFL", go, new Vector3(0, -1, 0.6f)).transform;
		rival.wheelRL = Part("wheelRL", go, new Vector3(0, -1, -0.6f)).transform;
		(rival.frontWheel1 = Part("frontWheel1", go, new Vector3(0, -1, 0.6f)).AddComponent<WheelCollider>()).radius = 0.1f;
		(rival.rearWheel1 = Part("rearWheel1", go, new Vector3(0, -1, -0.6f)).AddComponent<WheelCollider>()).radius = 0.1f;
		attacked hits = Kit.Add<attacked>(go);
		hits.itself = go.transform;
		hits.Player = player;
		positioningText place = Kit.Add<positioningText>(go);
		place.itself = go.transform;
		place.playerBike = player;
		place.positionNo = Part("positionNo", go, new Vector3(0, 2.5f, 0)).AddComponent<TextMesh>();
		return go;
	}

	/// <summary>A child placed at a world offset from its parent, facing down the road.</summary>
	static GameObject Part(string name, GameObject parent, Vector3 offset)
	{
		GameObject go = Kit.Obj(name, parent.transform);
		go.transform.position = parent.transform.position + offset;
		go.transform.rotation = Quaternion.identity;
		return go;
	}

	/// <summary>A punch or kick hitbox: off until an attack, scored by score.</summary>
	static Transform Hitbox(string name, GameObject player, float side)
	{
		GameObject go = Part(name, player, new Vector3(side, 0, 0));
		go.tag = "PlayerAttack";
		Kit.Box(go, new Vector3(0.8f, 1, 1.5f)).enabled = false;
		Kit.Add<score>(go).player = player.transform;
		return go.transform;
	}

	/// <summary>A trigger across the road at z, long enough that no physics step jumps it.</summary>
	static GameObject Gate(string name, float z)
	{
		GameObject go = Kit.Obj(name, null, new Vector3(2, 0, z));
		Kit.Box(go, new Vector3(30, 20, 4), true);
		return go;
	}

	static (string, float)[] Clips(params string[] names) => System.Array.ConvertAll(names, n => (n, 1f));
}
