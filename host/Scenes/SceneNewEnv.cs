// sceneNewEnv: the fat-guy race against rivals.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The race holds the rider at a yaw of 177.3 (PlayerControl), as the models look down -z; they are imported at 1.53.</summary>
	static readonly Quaternion BikeYaw = Quaternion.Euler(0, 177.3f, 0);
	const float BikeScale = 1.53f;

	static void SceneNewEnv()
	{
		Ads();
		GameObject graphics = Kit.Obj("graphics");
		Kit.Add<styleGui>(graphics);
		Kit.Add<handleArrow>(graphics);

		GameObject road = Kit.Obj("road");
		Kit.Box(Kit.Obj("left roadside collider", road.transform, new Vector3(-4f, 0, 7500)), new Vector3(1.2f, 4, 15000));
		Kit.Box(Kit.Obj("road right side collider", road.transform, new Vector3(8.5f, 0, 7500)), new Vector3(1.2f, 4, 15000));
		// trackInstantiation lays this race's course by KnockOutLevel (tracks, in the tall-guy race, keeps level 1);
		// with no level saved the finish stays at its level-1 place.
		GameObject lap = Kit.Obj("lapComplete", null, new Vector3(2.458419f, -0.8790001f, 4452.92f));
		Kit.Box(lap, new Vector3(12, 4, 4), true);
		var track = Kit.Add<trackInstantiation>(Kit.Obj("track"));
		track.lapComplete = lap.transform;
		track.finalLap = Kit.Obj("finalLap").transform;
		track.snowEnterance = Kit.Obj("snowEnterance").transform;
		for (int i = 0; i < 3; i++) { track.Track[i] = Kit.Obj("track" + (i + 1)); Engine.MakePrefab(track.Track[i]); }

		GameObject player = FatGuy();
		var camera = Kit.Add<MotorCamera>(Kit.Obj("Main Camera", null, new Vector3(2.2f, 3, -8)));
		camera.target = player.transform;
		camera.distance = 8;

		// The grid: the player starts behind the rivals, each in a lane of its own. A rival's top speed is its
		// translatespeed / (mass 10 * drag 1): below the player's 80 at level 1, about even at 3, above from 4.
		GameObject[] bikes =
		{
			Rival("bike1", -0.7f, 24, 520, player.transform), Rival("bike2", 4, 24, 500, player.transform),
			Rival("bike3", -2.2f, 16, 480, player.transform), Rival("bike4", 5.8f, 16, 460, player.transform),
			Rival("bike5", 0.8f, 8, 440, player.transform),
		};
		var common = player.GetComponent<Common>();
		var objects = Kit.Add<ObjectController>(Kit.Obj("ObjectController"));
		(common.bike1, common.bike2, common.bike3, common.bike4, common.bike5, common.playerBike) =
			(bikes[0], bikes[1], bikes[2], bikes[3], bikes[4], player);
		(objects.bike1, objects.bike2, objects.bike3, objects.bike4, objects.bike5) =
			(bikes[0].transform, bikes[1].transform, bikes[2].transform, bikes[3].transform, bikes[4].transform);
		foreach (GameObject bike in bikes)
		{
			// Each place label counts the four other rivals and the player.
			var label = bike.GetComponent<positionss>();
			var others = System.Array.FindAll(bikes, b => b != bike);
			(label.bike1, label.bike2, label.bike3, label.bike4) = (others[0].transform, others[1].transform, others[2].transform, others[3].transform);
			label.playerBike = player.transform;
		}
	}

	/// <summary>A bike body: scaled, facing down the road, with a Rigidbody, a box, an animation, the two meshes and wheels.</summary>
	static GameObject Bike(string name, Vector3 position, string tag, float mass, float drag)
	{
		GameObject bike = Kit.Obj(name, null, position, tag);
		bike.transform.rotation = BikeYaw;
		bike.transform.localScale = Vector3.one * BikeScale;
		Rigidbody body = Kit.Body(bike, false);
		(body.mass, body.drag) = (mass, drag);
		Kit.Box(bike, new Vector3(0.6f, 1, 1.2f), false, new Vector3(0, 0.5f, 0));
		bike.AddComponent<AudioSource>();
		bike.AddComponent<Animation>();
		foreach (string mesh in new[] { "biker_fat-01", "bike_body" }) Kit.Obj(mesh, bike.transform).AddComponent<Renderer>();
		Kit.Obj("wheelFL", bike.transform, new Vector3(0, 0.3f, -0.45f));
		Kit.Obj("wheelRL", bike.transform, new Vector3(0, 0.3f, 0.45f));
		return bike;
	}

	static void Clips(GameObject go, params AnimationClip[] clips)
	{
		foreach (AnimationClip clip in clips) go.GetComponent<Animation>().AddClip(clip, clip.name);
	}

	static Transform Hitbox(GameObject bike, string name, Vector3 at, Vector3 size)
	{
		GameObject box = Kit.Obj(name, bike.transform, at, "PlayerAttack");
		Kit.Box(box, size).enabled = false;
		return box.transform;
	}

	static GameObject FatGuy()
	{
		// At mass 50 PlayerControl's pushes bring the bike to its cap in about 6 s and brake it in about 2.
		GameObject go = Bike("Fatguy-on-harley_animated-FBX 1", new Vector3(2.2f, 0.0294692f, 0), "Player", 50, 0);
		Transform t = go.transform;
		Kit.Box(Kit.Obj("backPoint", t, new Vector3(0, 0.5f, 0.75f)), new Vector3(0.29f, 0.6f, 0.3f), false, new Vector3(0.16f, 0, 0));
		GameObject raceSound = Kit.Obj("raceSound", t);
		raceSound.AddComponent<AudioSource>();
		GameObject[] nitro = { Kit.Obj("shiftParticle", t), Kit.Obj("shiftParticle2", t) };
		foreach (GameObject n in nitro) n.SetActive(false);
		GameObject smoke = Kit.Obj("smoke");
		Engine.MakePrefab(smoke);

		var pc = Kit.Add<PlayerControl>(go);
		pc.player = t;
		pc.smoke = smoke;
		pc.smokePosition = Kit.Obj("smokePosition", t, new Vector3(0, 0.2f, 0.8f)).transform;
		// The fat guy punches and kicks to his left (his local +x): a fist up front, a foot lower down.
		pc.raycastpunch = Hitbox(go, "raycastpunch", new Vector3(0.9f, 0.8f, -0.6f), new Vector3(0.6f, 0.4f, 1));
		pc.raycastkick = Hitbox(go, "raycastkick", new Vector3(1, 0.3f, -0.5f), new Vector3(0.8f, 0.4f, 1));
		(pc.raceSound, pc.shiftParticle, pc.shiftParticle2) = (raceSound, nitro[0], nitro[1]);
		(pc.survive.length, pc.punch.length, pc.attack.length, pc.unstable.length, pc.stunt1.length) = (2, 0.5f, 0.6f, 0.5f, 1.5f);
		Clips(go, pc.idle, pc.race, pc.reverse, pc.brake, pc.oneWheeling, pc.death, pc.survive, pc.punch, pc.attack, pc.unstable, pc.stunt1, pc.boostAnimation);

		Kit.Add<Common>(go);
		Kit.Add<turn>(go).player = t;
		var boost = Kit.Add<boostControl>(go);
		boost.booststyle.normal.background = boost.boostempty;
		Kit.Add<attackRivals>(go);

		var controls = Kit.Add<controlsofPlayer>(go);
		controls.raceobj = raceSound;
		(controls.wheelFL, controls.wheelRL) = (t.Find("wheelFL"), t.Find("wheelRL"));
		controls.frontWheel1 = Wheel(t, "frontWheel1", -0.45f);
		controls.rearWheel1 = Wheel(t, "rearWheel1", 0.45f);
		controls.frontWheel1.gameObject.AddComponent<WheelSkidmarks>().enabled = false;
		return go;
	}

	static WheelCollider Wheel(Transform bike, string name, float z)
	{
		WheelCollider wheel = Kit.Obj(name, bike, new Vector3(0, 0.3f, z)).AddComponent<WheelCollider>();
		wheel.radius = 0.2f;
		return wheel;
	}

	/// <summary>A rival: opponentControls drives it, attackedScript counts the player's hits, positionss labels its place.</summary>
	static GameObject Rival(string name, float x, float z, float speed, Transform player)
	{
		GameObject go = Bike(name, new Vector3(x, 0.0294692f, z), "Opponent", 10, 1);
		Transform t = go.transform;
		var oc = Kit.Add<opponentControls>(go);
		(oc.player, oc.opponent, oc.translatespeed) = (player, t, speed);
		(oc.wheelFL, oc.wheelRL) = (t.Find("wheelFL"), t.Find("wheelRL"));
		(oc.punch.length, oc.attack.length) = (0.6f, 0.7f);
		var hit = Kit.Add<attackedScript>(go);
		(hit.itself, hit.Player) = (t, player);
		hit.survive.length = 2;
		Clips(go, oc.punch, oc.idle, oc.attack, oc.stunt, oc.race, hit.survive);
		var label = Kit.Add<positionss>(go);
		label.itself = t;
		label.positionNo = Kit.Obj("position", t, new Vector3(0, 2.2f, 0)).AddComponent<TextMesh>();
		return go;
	}
}
