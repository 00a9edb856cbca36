// newEnvRace: the race of newEnvPlayercontrol. The tall guy ("Player") rides up +z to "lapComplete"
// against five opponentControl rivals in the lane beside him; wheelcolliderss drives his rear wheel
// collider, which the engine turns into a push and an rpm.
using UnityEngine;

public static partial class Scenes
{
	static void NewEnvRace()
	{
		Ads();
		GameObject graphics = Kit.Obj("graphics");
		Kit.Add<graphicsStyle>(graphics); // a styleGui; Common's "Player" branch reads it as graphicsStyle
		Kit.Add<handleArrow>(Kit.Obj("handleArrow"));
		Kit.Box(Kit.Obj("lapComplete", null, new Vector3(0, 0, 500)), new Vector3(40, 10, 10), true); // deep enough that no step jumps it
		GameObject smoke = Kit.Obj("smoke");
		Engine.MakePrefab(smoke);

		// The rider faces the road at yaw 180, as wrongwayOn turns him (yaw outside 310..45 is the
		// right way), so his local -z is ahead and local -x is the rivals' side.
		GameObject p = Kit.Obj("Player", tag: "Player");
		p.transform.localEulerAngles = new Vector3(0, 180, 0);
		Rigidbody body = Kit.Body(p, false);
		// At mass 60 the engine's torque (wheelcolliderss) brings him to about 120 in 5 s.
		(body.mass, body.constraints) = (60, RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation);
		// The front collider and backPoint (tagged Player: the rivals' side rays see it) hold the
		// riding values that crashOn restores after a crash has reshaped them.
		Kit.Box(p, new Vector3(1, 2, 1.5f), center: new Vector3(0.02f, 1, 0));
		Kit.Box(Kit.Obj("backPoint", p.transform, new Vector3(0, 1.32f, 1.5f), "Player"), new Vector3(0.29f, 2, 1.5f), center: new Vector3(0.16f, -0.32f, 0));
		p.AddComponent<AudioSource>();
		Kit.Anim(p, ("race", 1), ("idle", 1), ("reverse", 1), ("kick", 1), ("punch", 1), ("death", 1), ("survive", 1),
			("oneWheeling", 1), ("unstable", 1), ("boostAnimation", 1), ("stunt1", 1));
		foreach (string mesh in new[] { "biker-v3", "bike_crb" }) Kit.Obj(mesh, p.transform).AddComponent<Renderer>();
		var (front, wheelFL) = NewEnvWheel(p.transform, "frontWheel1", "wheelFL", -1);
		var (rear, wheelRL) = NewEnvWheel(p.transform, "rearWheel1", "wheelRL", 1);
		rear.gameObject.AddComponent<WheelSkidmarks>().enabled = false;

		// The engine: the code switches raceSound on when the race starts and off in a crash.
		GameObject raceSound = Kit.Obj("raceSound", p.transform);
		raceSound.AddComponent<AudioSource>();
		Kit.Anim(raceSound, ("race", 1));
		wheelcolliderss engine = Kit.Add<wheelcolliderss>(raceSound);
		engine.FrontLeftWheel = front; engine.BackLeftWheel = rear; engine.wheel = rear.transform; // the meshes follow the rpm
		raceSound.SetActive(false);

		newEnvPlayercontrol control = Kit.Add<newEnvPlayercontrol>(p);
		control.player = p.transform;
		control.smoke = smoke;
		control.smokePosition = Kit.Obj("smokePosition", p.transform, new Vector3(0, 0.3f, 1.5f)).transform;
		control.raceSound = raceSound;
		control.rearWheel1 = rear; control.frontWheel1 = front;
		control.wheelFL = wheelFL; control.wheelRL = wheelRL;
		control.shiftParticle = Kit.Obj("shiftParticle", p.transform); control.shiftParticle.SetActive(false);
		control.shiftParticle2 = Kit.Obj("shiftParticle2", p.transform); control.shiftParticle2.SetActive(false);
		control.raycastpunch = NewEnvHitbox(p.transform, "raycastpunch");
		control.raycastkick = NewEnvHitbox(p.transform, "raycastkick");
		// opponentControl reads its player's tallguyControls (crash, oneWheel) and collision (crashedBike):
		// here they stay switched off.
		p.AddComponent<tallguyControls>().enabled = false;
		p.AddComponent<collision>().enabled = false;

		GameObject cam = Kit.Obj("Main Camera", null, new Vector3(0, 3, -8));
		camFollow follow = Kit.Add<camFollow>(cam); // switched on only by camScript, which nothing calls
		follow.enabled = false;
		follow.target = follow.player = p.transform;
		follow.distance = 8;

		// Rivals wait a little ahead in the next lane. After the start opponentControl keeps each one
		// level with the rider once he comes within 2 and rides faster than 20, and leans it over
		// (towards roll 92), so that bike1, bike2 and bike3 in turn reach his side as they attack.
		// ObjectController keeps as many as KnockOutLevel allows.
		GameObject opponents = Kit.Obj("opponents");
		ObjectController keep = Kit.Add<ObjectController>(opponents);
		Common common = Kit.Add<Common>(p);
		common.playerBike = p;
		common.bike1 = NewEnvRival(opponents.transform, "bike1", 1.2f, 7.6f, p.transform); keep.bike1 = common.bike1.transform;
		common.bike2 = NewEnvRival(opponents.transform, "bike2", 1.3f, 8.2f, p.transform); keep.bike2 = common.bike2.transform;
		common.bike3 = NewEnvRival(opponents.transform, "bike3", 1.55f, 9.4f, p.transform); keep.bike3 = common.bike3.transform;
		common.bike4 = NewEnvRival(opponents.transform, "bike4", 1.7f, 7.0f, p.transform); keep.bike4 = common.bike4.transform;
		common.bike5 = NewEnvRival(opponents.transform, "bike5", 1.8f, 8.2f, p.transform); keep.bike5 = common.bike5.transform;
	}

	/// <summary>A wheel mesh and its collider (turned to push along +z) at local z of a bike.</summary>
	static (WheelCollider, Transform) NewEnvWheel(Transform bike, string name, string mesh, float z)
	{
		GameObject collider = Kit.Obj(name, bike, new Vector3(0, 0.3f, z));
		collider.transform.rotation = Quaternion.identity;
		WheelCollider wheel = collider.AddComponent<WheelCollider>();
		wheel.radius = 0.3f;
		return (wheel, Kit.Obj(mesh, bike, new Vector3(0, 0.3f, z)).transform);
	}

	/// <summary>A punch or kick probe on the rivals' side, off until an attack.</summary>
	static Transform NewEnvHitbox(Transform bike, string name)
	{
		GameObject box = Kit.Obj(name, bike, new Vector3(-0.7f, 1, 0), "PlayerAttack");
		Kit.Box(box, new Vector3(0.6f, 1, 1)).enabled = false;
		return box.transform;
	}

	static GameObject NewEnvRival(Transform parent, string name, float x, float z, Transform player)
	{
		GameObject r = Kit.Obj(name, parent, new Vector3(x, 0, z), "Opponent");
		Kit.Body(r, false).constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
		Kit.Box(r, new Vector3(1.2f, 2, 1), center: new Vector3(0, 1, 0));
		Kit.Anim(r, ("punch", 1), ("idle", 1), ("attack", 1), ("stunt", 1), ("race", 1));
		var (front, wheelFL) = NewEnvWheel(r.transform, "frontWheel1", "wheelFL", 0.4f);
		var (rear, wheelRL) = NewEnvWheel(r.transform, "rearWheel1", "wheelRL", -0.4f);
		opponentControl rival = Kit.Add<opponentControl>(r);
		rival.player = player; rival.opponent = r.transform;
		rival.eventPoint = Kit.Obj("eventPoint", r.transform, new Vector3(0, 1, 0.5f)).transform;
		rival.frontWheel1 = front; rival.rearWheel1 = rear; rival.wheelFL = wheelFL; rival.wheelRL = wheelRL;
		return r;
	}
}
