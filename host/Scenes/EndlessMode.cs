// endlessMode: the fat-guy endless run. knockout builds the same run (FatguyRun) with a finish.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void EndlessMode()
	{
		Ads();
		FatguyRun();
	}

	/// <summary>
	/// The fat-guy run: the rider under its mover, two rivals alongside, road, traffic, pickups, HUD
	/// and camera. The road's edges are x 0.3 and 5.5 (turn); traffic keeps to two lanes, so the
	/// middle and the edges are clear of it; a rival beside each edge touches a rider pressed
	/// against it. Returns the rider.
	/// </summary>
	static GameObject FatguyRun()
	{
		const float z = -1018f; // the HUD's distance is 1018 + z: the run starts at 0 m
		GameObject arrow = Kit.Obj("handleArrow");
		arrow.AddComponent<handleArrow>();
		GameObject graphics = Kit.Obj("graphics");
		graphics.AddComponent<AudioSource>();
		Kit.Add<endlessmodeGraphics>(graphics).bip = Kit.Obj("bip");
		GameObject camera = Kit.Obj("Main Camera");
		Camera cam = camera.AddComponent<Camera>();
		MotorCamera follow = camera.AddComponent<MotorCamera>();
		GameObject scorePop = Kit.Obj("scorePop");
		scorePop.AddComponent<TextMesh>();
		Engine.MakePrefab(scorePop);
		Transform leftTarget = Kit.Obj("leftTarget", null, new Vector3(-0.75f, 0, z)).transform;
		Transform rightTarget = Kit.Obj("rightTarget", null, new Vector3(6.55f, 0, z)).transform;

		// The rider faces back, as endlessmodeControl turns it, so turn's local steps follow the tilt.
		GameObject mover = Kit.Obj("playerMover", null, new Vector3(0, 0, z));
		GameObject rider = Kit.Obj("Fatguy-on-harley_animated-FBX 1", mover.transform, new Vector3(2.9f, 0, 0), "Player");
		rider.transform.localEulerAngles = new Vector3(0, 177.5f, 0);
		Kit.Body(rider, false);
		Kit.Box(rider, new Vector3(0.8f, 1.5f, 2.5f), false, new Vector3(0, 0.75f, 0));
		rider.AddComponent<AudioSource>();
		Transform t = rider.transform;
		Kit.Add<playerTranslate>(mover).childplayer = t;
		Kit.Add<turn>(rider).player = t;

		endlessmodeControl c = Kit.Add<endlessmodeControl>(rider);
		Animation anim = Kit.Anim(rider, ("startBike", 1), ("boost1", 1));
		Clips(c, anim, ("oneWheeling", 1.5f), ("death", 2), ("survive", 2), ("unstable", 0.5f), ("stunt1", 4));
		c.boostanim = anim["boost1"].clip;
		c.player = t;
		c.Biker = Mesh("biker_fat-01", t).transform;
		c.bikeBody = Mesh("bike_body", t).transform;
		c.raycastpunch = Hitbox("raycastpunch", c, scorePop);
		c.raycastkick = Hitbox("raycastkick", c, scorePop);
		c.pistol = Kit.Obj("pistol", t).transform;
		c.pistol2 = Kit.Obj("pistol2", t).transform;
		c.bikerShadow = Kit.Obj("bikerShadow", t);
		c.raceSound = Kit.Obj("raceSound", t);
		c.raceSound.AddComponent<AudioSource>();
		c.leftNitro = Kit.Obj("leftNitro", t);
		c.rightNitro = Kit.Obj("rightNitro", t);
		c.leftNitro.SetActive(false);
		c.rightNitro.SetActive(false);
		c.camTarget = Kit.Obj("camTarget", t, new Vector3(0, 2, 3)).transform;
		c.camTarget2 = Kit.Obj("camTarget2", t, new Vector3(0, 2, 5)).transform;
		c.backTraget = Kit.Obj("backTraget", t, new Vector3(0, 3, 6)).transform;
		c.target_rotation = Kit.Obj("target_rotation", t, new Vector3(0, 1, 0));
		c.bullet_point = Kit.Obj("bullet_point", t, new Vector3(0, 1, 0));
		c.ragdoll = Kit.Obj("ragdoll", t);
		Mesh("biker_fat-01", c.ragdoll.transform);
		c.rg_doll_rigid = Kit.Obj("rg_doll_rigid", c.ragdoll.transform);
		Kit.Body(c.rg_doll_rigid, false);
		c.ragdoll.SetActive(false);
		c.leftTarget = leftTarget;
		c.rightTarget = rightTarget;
		c.cam = cam;
		c.maincam = follow;
		c.scorePop = scorePop.GetComponent<TextMesh>();
		c.damageCar = Prefab("damageCar");
		c.bluedamageCar = Prefab("bluedamageCar").transform;
		c.greydamageCar = Prefab("greydamageCar").transform;
		c.blackdamageCar = Prefab("blackdamageCar").transform;
		c.margaladamageCar = Prefab("margaladamageCar");
		c.explosionEffect = Prefab("explosionEffect");
		follow.target = t;

		// The road: three pieces in the scene that trackEndless moves ahead, a tunnel piece it
		// copies, and its checkpoint marker.
		trackEndless track = Kit.Add<trackEndless>(rider);
		for (int i = 0; i < 3; i++) track.Track[i] = Kit.Obj("road" + i, null, new Vector3(159, -0.36f, -263.88f - 1240 * i));
		track.Track[4] = Prefab("tunnel");
		track.TimeFinishLine = Prefab("TimeFinishTimeMode", new Vector3(20, 6, 2), trigger: true);
		track.TimeFinishLine.AddComponent<Renderer>();
		track.player = t;
		track.scorePop = c.scorePop;

		GameObject target = Kit.Obj("playerTarget", null, new Vector3(2.9f, 0, z + 150));
		target.layer = 2; // "Ignore Raycast": the gun's ray passes this trigger
		Kit.Box(target, new Vector3(20, 6, 4), true);
		Kit.Add<targetMove>(target).player = t;

		// Rivals alongside, each under its mover: the fat guy right of the road, the tall guy left.
		GameObject fat = Rival("fatguyRival", "opponentFatguy", new Vector3(6.55f, 0, z), "biker_fat-01", "bike_body");
		controls fatControls = Kit.Add<controls>(fat);
		fatControls.opponent = fat.transform;
		fatControls.leftFoot = fat.transform.Find("leftFoot").gameObject;
		fatControls.rightFoot = fat.transform.Find("rightFoot").gameObject;
		Attacked(Kit.Add<attackedByOthers>(fat), fat, leftTarget, rightTarget);
		Kit.Add<fatguyTranslate>(fat.transform.parent.gameObject).childplayer = fat.transform;
		playerCrashMove crashMove = Kit.Add<playerCrashMove>(fat);
		crashMove.player = t;
		crashMove.target = rightTarget;
		crashMove.leftBike = new[] { fat.transform };

		GameObject tall = Rival("tallguyRival", "opponentTallguys", new Vector3(-0.75f, 0, z), "biker-v3", "bike_crb");
		tall.transform.parent.localEulerAngles = new Vector3(0, 90, 0); // endlessTranslate moves it to its left
		Opponentendless tallControls = Kit.Add<Opponentendless>(tall);
		tallControls.player = t;
		tallControls.opponent = tall.transform;
		tallControls.leftFoot = tall.transform.Find("leftFoot").gameObject;
		tallControls.rightFoot = tall.transform.Find("rightFoot").gameObject;
		Attacked(Kit.Add<endlessAttack>(tall), tall, leftTarget, rightTarget);
		endlessTranslate tallMover = Kit.Add<endlessTranslate>(tall.transform.parent.gameObject);
		tallMover.childplayer = tall.transform;
		tallMover.player = t;
		foreach (Component rival in new Component[] { fatControls, tallControls })
			Clips(rival, rival.GetComponent<Animation>());

		// Traffic and obstacles (tag hurdle), nitro and health pickups, ahead in their lanes.
		TrafficManager traffic = Kit.Add<TrafficManager>(Kit.Obj("TrafficManager"));
		traffic.Player = t;
		traffic.mainCamera = cam;
		traffic.xAxisLanes = new[] { 1.9f, 3.9f };
		traffic.bike = new[] { "whictecar", "CarParent", "greyCar", "blackParent", "car5parent" }
			.Select(n => Prefab(n, new Vector3(0.9f, 1.4f, 4), "hurdle"))
			.Concat(new[] { "barrier", "cone2", "cones", "block" }.Select(n => Prefab(n, new Vector3(0.9f, 1, 1), "hurdle"))).ToArray();
		float[] pickupLanes = { 1.9f, 2.9f, 3.9f };
		booster boost = Kit.Add<booster>(Kit.Obj("booster"));
		boost.Player = t;
		boost.mainCamera = cam;
		boost.xAxisLanes = pickupLanes;
		GameObject nitro = Kit.Obj("nitro");
		Kit.Box(nitro, new Vector3(1.2f, 1.2f, 2), true);
		Kit.Add<boostercollision>(nitro);
		Engine.MakePrefab(nitro);
		boost.boosterPrefab = new[] { nitro };
		playerHealthPick health = Kit.Add<playerHealthPick>(Kit.Obj("playerHealthPick"));
		health.Player = t;
		health.mainCamera = cam;
		health.xAxisLanes = pickupLanes;
		health.Pickup = new[] { Prefab("healthPickup") };
		GameObject bar = Kit.Obj("healthBar");
		bar.AddComponent<GUITexture>();
		playerHealthBar healthBar = Kit.Add<playerHealthBar>(bar);
		healthBar.target = t;
		healthBar.healthbar = Enumerable.Range(0, 4).Select(i => (Texture)new Texture2D { name = "healthbar" + i }).ToArray();
		return rider;
	}

	/// <summary>A rival under its mover: body (tag Opponent) with clips, sound, meshes, feet and health art.</summary>
	static GameObject Rival(string mover, string name, Vector3 at, string riderMesh, string bikeMesh)
	{
		GameObject rival = Kit.Obj(name, Kit.Obj(mover, null, at).transform, Vector3.zero, "Opponent");
		rival.transform.localScale = new Vector3(1.5f, 1, 1);
		Kit.Body(rival);
		Kit.Box(rival, new Vector3(1, 1.5f, 2.5f), false, new Vector3(0, 0.75f, 0));
		rival.AddComponent<AudioSource>();
		foreach (string part in new[] { riderMesh, bikeMesh, "oppHealth" }) Mesh(part, rival.transform);
		Kit.Obj("leftFoot", rival.transform);
		Kit.Obj("rightFoot", rival.transform);
		return rival;
	}

	/// <summary>The hit-taking script of a rival (attackedByOthers or endlessAttack): same fields.</summary>
	static void Attacked(MonoBehaviour script, GameObject rival, Transform leftTarget, Transform rightTarget)
	{
		dynamic s = script;
		s.itself = rival.transform;
		s.leftTarget = leftTarget;
		s.rightTarget = rightTarget;
		s.oppHealth = rival.transform.Find("oppHealth").gameObject;
		Clips(script, Kit.Anim(rival), ("survive", 2), ("unstable", 0.5f));
	}

	/// <summary>A player's attack box (tag PlayerAttack), off until an attack; scores the hits it lands.</summary>
	static Transform Hitbox(string name, endlessmodeControl c, GameObject scorePop)
	{
		GameObject box = Kit.Obj(name, c.transform, Vector3.zero, "PlayerAttack");
		Kit.Box(box, new Vector3(4, 1.5f, 2.5f), false, new Vector3(0, 0.75f, 0)).enabled = false;
		scoreOnAttack score = Kit.Add<scoreOnAttack>(box);
		score.player = c.transform;
		score.kick = c.attack;
		score.punch = c.punch;
		score.scorePop = scorePop.GetComponent<TextMesh>();
		return box.transform;
	}

	/// <summary>Gives each AnimationClip field the Animation's clip of the field's name, adding it (1 s unless given).</summary>
	static void Clips(Component script, Animation anim, params (string name, float length)[] lengths)
	{
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.FieldType == typeof(AnimationClip)))
		{
			float length = lengths.FirstOrDefault(l => l.name == f.Name).length;
			if (anim[f.Name] == null) Kit.Anim(anim.gameObject, (f.Name, length > 0 ? length : 1));
			f.SetValue(script, anim[f.Name].clip);
		}
	}

	static GameObject Mesh(string name, Transform parent)
	{
		GameObject mesh = Kit.Obj(name, parent);
		mesh.AddComponent<Renderer>();
		return mesh;
	}

	/// <summary>A prefab asset, with a box collider when a size is given.</summary>
	static GameObject Prefab(string name, Vector3? size = null, string tag = null, bool trigger = false)
	{
		GameObject prefab = Kit.Obj(name, null, Vector3.zero, tag);
		if (size != null) Kit.Box(prefab, size.Value, trigger);
		Engine.MakePrefab(prefab);
		return prefab;
	}
}
