// heavybikeGame: the tall-guy endless run. heavybikeGameNew builds the same scene through TallRun.Build.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Every scene starts with the ad SDK's object, then builds its own content.
	/// </summary>
	static void HeavybikeGame()
	{
		Ads();
		TallRun.Build();
	}

	/// <summary>The tall-guy run: rider, camera, HUD, road, traffic, pickups, boost target and two rivals.</summary>
	static class TallRun
	{
		// The movers (translate, endlessTranslate) go forward along their local left and steer along
		// their local y: turned like this, that is world +z and world -x.
		static readonly Quaternion Mover = Quaternion.Euler(270, 90, 0);
		/// <summary>
		/// Three lanes 2.2 apart, centred on the rider's start x of 2.9; traffic, the booster and
		/// the health pickups all share them.
		/// </summary>
		static readonly float[] Lanes = { 0.7f, 2.9f, 5.1f };

		/// <summary>Builds the scene and returns the rider ("Player").</summary>
		public static GameObject Build()
		{
			GameObject camera = Kit.Obj("Main Camera", null, new Vector3(2.9f, 4, -5));
			Camera cam = camera.AddComponent<Camera>();
			cam.farClipPlane = 300;

			// The rider under its mover.
			GameObject bike = Kit.Obj("playerBike", null, new Vector3(2.9f, 0, 0));
			bike.transform.rotation = Mover;
			GameObject p = Kit.Obj("Player", bike.transform, tag: "Player");
			// The rotation is reset after parenting, so only the mover carries the Mover turn and
			// the rider itself lines up with the world axes.
			p.transform.rotation = Quaternion.identity;
			Kit.Body(p, false);
			Kit.Box(p, new Vector3(1, 2.5f, 2), center: new Vector3(0.02f, 1.25f, 0));
			p.AddComponent<AudioSource>();
			Kit.Add<limitation>(p);
			var rider = Kit.Add<endlessTallguyControl>(p);
			// This runs after Kit.Add, so Kit.Fill has already put a placeholder in every empty
			// AnimationClip field; for example, an empty field named "death" becomes a 1 s clip
			// "death" and is added to the Animation under that name.
			Clips(p, rider);
			// "startBike" is added to the same Animation by name, alongside the field clips.
			Kit.Anim(p, ("startBike", 1));
			// A local helper that makes a named child at local zero, under the rider unless
			// another parent is given.
			Transform Part(string name, Transform parent = null) => Kit.Obj(name, parent ?? p.transform).transform;
			foreach (string name in new[] { "biker-v3", "bike_crb" }) Part(name).gameObject.AddComponent<Renderer>();
			GameObject pop = Kit.Obj("scorePop");
			TextMesh scorePop = pop.AddComponent<TextMesh>();
			// The one TextMesh is shared by the rider, both hitboxes and the road, so every score
			// pop uses this prefab.
			Prefab(pop);
			rider.player = p.transform;
			rider.scorePop = scorePop;
			rider.raycastpunch = Hitbox("raycastpunch", p, scorePop);
			rider.raycastkick = Hitbox("raycastkick", p, scorePop);
			rider.raceSound = Part("raceSound").gameObject;
			rider.raceSound.AddComponent<AudioSource>();
			rider.foot = Part("foot").gameObject;
			rider.bikerShadow = Part("bikerShadow").gameObject;
			rider.leftNitro = Part("leftNitro").gameObject;
			rider.rightNitro = Part("rightNitro").gameObject;
			rider.leftNitro.SetActive(false);
			rider.rightNitro.SetActive(false);
			rider.pistol = Part("pistol");
			rider.pistol2 = Part("pistol2");
			rider.camTarget = Part("camTarget");
			rider.camTarget2 = Part("camTarget2");
			rider.backTraget = Part("backTraget");
			rider.target_rotation = Part("target_rotation").gameObject;
			rider.bullet_point = Part("bullet_point").gameObject;
			// Part places children at local zero, so the camera targets and the bullet point are
			// moved here afterwards.
			rider.camTarget.localPosition = new Vector3(0, 2, -1);
			rider.camTarget2.localPosition = new Vector3(0, 2, 1);
			rider.backTraget.localPosition = new Vector3(0, 4, -5);
			rider.bullet_point.transform.localPosition = new Vector3(0, 1.2f, 1.5f);
			// Transform.Find with a plain name looks only at direct children, so it gets the mesh
			// made above, not the ragdoll's copy made below.
			rider.Biker = p.transform.Find("biker-v3");
			rider.bikeBody = p.transform.Find("bike_crb");
			rider.cam = cam;
			rider.ragdoll = Part("ragdoll").gameObject;
			Part("biker-v3", rider.ragdoll.transform).gameObject.AddComponent<Renderer>();
			rider.rg_doll_rigid = Part("rg_doll_rigid", rider.ragdoll.transform).gameObject;
			Kit.Body(rider.rg_doll_rigid, false);
			rider.ragdoll.SetActive(false);
			// Prefab returns the object it has just registered with Engine.MakePrefab, so these
			// calls can be assigned in one line.
			rider.damageCar = Prefab(Kit.Obj("damageCar")).transform;
			rider.bluedamageCar = Prefab(Kit.Obj("bluedamageCar")).transform;
			rider.greydamageCar = Prefab(Kit.Obj("greydamageCar")).transform;
			rider.blackdamageCar = Prefab(Kit.Obj("blackdamageCar")).transform;
			rider.margaladamageCar = Prefab(Kit.Obj("margaladamageCar")).transform;
			rider.explosionEffect = Prefab(Kit.Obj("explosionEffect"));
			// translate goes on the mover, not the rider; it steers the child through childplayer,
			// and its wheel transforms are children of the rider.
			var steer = Kit.Add<translate>(bike);
			steer.childplayer = p.transform;
			steer.wheelFL = Part("wheelFL");
			steer.wheelRL = Part("wheelRL");

			var follow = Kit.Add<camFollow>(camera);
			follow.player = follow.target = p.transform;
			rider.maincam = follow;

			// The road: trackEndless moves Track[0..2] ahead and lays copies of Track[4] (Track[3] is unused).
			var road = Kit.Add<trackEndless>(p);
			road.player = p.transform;
			road.scorePop = scorePop;
			GameObject finish = Kit.Obj("TimeFinishTimeMode");
			finish.AddComponent<Renderer>();
			Kit.Box(finish, new Vector3(20, 5, 1), trigger: true);
			road.TimeFinishLine = Prefab(finish);
			// All three road pieces start at the same spot; trackEndless is left to move them
			// ahead.
			for (int i = 0; i < 3; i++) road.Track[i] = Kit.Obj("road" + (i + 1), null, new Vector3(159, -0.36f, -263.88f));
			road.Track[4] = Prefab(Kit.Obj("tunnel"));

			GameObject graphics = Kit.Obj("graphics");
			graphics.AddComponent<AudioSource>();
			Kit.Add<endlessmodeGraphics>(graphics).bip = Kit.Obj("bip");
			Kit.Add<handleArrow>(Kit.Obj("handleArrow"));

			// Traffic: cars the gun can shoot, and obstacles; all of them are hurdles.
			var traffic = Kit.Add<TrafficManager>(Kit.Obj("TrafficManager"));
			traffic.mainCamera = cam;
			traffic.Player = p.transform;
			traffic.xAxisLanes = Lanes;
			string[] hurdles = { "whictecar", "CarParent", "greyCar", "blackParent", "car5parent", "barrier", "barrel" };
			// The array is sized from the name list, so adding a name adds a hurdle.
			traffic.bike = new GameObject[hurdles.Length];
			for (int i = 0; i < hurdles.Length; i++)
			{
				GameObject hurdle = Kit.Obj(hurdles[i], tag: "hurdle");
				// The box is 1.5 high and centred 0.75 up, so it spans y 0 to 1.5 and sits on the
				// road.
				Kit.Box(hurdle, new Vector3(2, 1.5f, 4), center: new Vector3(0, 0.75f, 0));
				traffic.bike[i] = Prefab(hurdle);
			}

			GameObject pickup = Kit.Obj("boosterPickup");
			// The trigger and boostercollision are added before the object becomes a prefab, so
			// every copy carries both.
			Kit.Box(pickup, new Vector3(2, 2, 2), trigger: true);
			Kit.Add<boostercollision>(pickup);
			var boost = Kit.Add<booster>(Kit.Obj("booster"));
			boost.mainCamera = cam;
			boost.Player = p.transform;
			boost.xAxisLanes = Lanes;
			boost.boosterPrefab = new[] { Prefab(pickup) };
			var health = Kit.Add<playerHealthPick>(Kit.Obj("playerHealthPick"));
			health.mainCamera = cam;
			health.Player = p.transform;
			health.xAxisLanes = Lanes;
			health.Pickup = new[] { Prefab(Kit.Obj("healthPickup")) };

			// The boost lasts until the rider catches up with this trigger, which rides ahead.
			GameObject target = Kit.Obj("playerTarget", null, new Vector3(2.9f, 0, 80));
			target.layer = 2; // "Ignore Raycast": the gun's ray passes this trigger
			// At 20 wide, centred on x 2.9, the trigger spans x -7.1 to 12.9, which covers all
			// three lanes and both rivals' start positions.
			Kit.Box(target, new Vector3(20, 5, 2), trigger: true);
			Kit.Add<targetMove>(target).player = p.transform;

			GameObject healthBar = Kit.Obj("playerHealthBar");
			healthBar.AddComponent<GUITexture>();
			var bar = Kit.Add<playerHealthBar>(healthBar);
			bar.target = p.transform;
			// This writes indexes 0 to 3 of the array the script already holds, so that array
			// needs at least four entries.
			for (int i = 0; i < 4; i++) bar.healthbar[i] = new Texture2D { name = "health" + i };

			// Rivals riding along the road's edges, the tall guy on the right and the fat guy on the left.
			Transform leftTarget = Kit.Obj("leftTarget", null, new Vector3(-1.648953f, 0, 0)).transform;
			// Each target sits at the start x of the rival on that side: the fat guy at -1.648953
			// and the tall guy at 7.462253.
			Transform rightTarget = Kit.Obj("rightTarget", null, new Vector3(7.462253f, 0, 0)).transform;
			rider.leftTarget = leftTarget;
			rider.rightTarget = rightTarget;

			// The tall guy's root is turned with the same Mover rotation as the player's, because
			// endlessTranslate moves it; the fat guy's root stays unrotated.
			GameObject tall = Rival("opponentTallguys", 7.462253f, Mover, "biker-v3", "bike_crb");
			var tallRider = Kit.Add<Opponentendless>(tall);
			tallRider.opponent = tall.transform;
			tallRider.player = p.transform;
			tallRider.leftFoot = tall.transform.Find("leftFoot").gameObject;
			tallRider.rightFoot = tall.transform.Find("rightFoot").gameObject;
			tallRider.wheelFL = tall.transform.Find("wheelFL");
			tallRider.wheelRL = tall.transform.Find("wheelRL");
			var tallHits = Kit.Add<endlessAttack>(tall);
			tallHits.leftTarget = leftTarget;
			tallHits.rightTarget = rightTarget;
			tallHits.itself = tall.transform;
			tallHits.oppHealth = tall.transform.Find("oppHealth").gameObject;
			// Both scripts are in place before this call, so the clip fields of both end up on the
			// tall rival's single Animation.
			Clips(tall, tallRider, tallHits);
			var tallMover = Kit.Add<endlessTranslate>(tall.transform.parent.gameObject);
			tallMover.childplayer = tall.transform;
			tallMover.player = p.transform;

			GameObject fat = Rival("opponentFatguy", -1.648953f, Quaternion.identity, "biker_fat-01", "bike_body");
			// Kit.Body defaults to kinematic, so the fat rival gets a kinematic Rigidbody; the
			// tall rival gets none in this set-up.
			Kit.Body(fat);
			var fatRider = Kit.Add<controls>(fat);
			fatRider.opponent = fat.transform;
			fatRider.leftFoot = fat.transform.Find("leftFoot").gameObject;
			fatRider.rightFoot = fat.transform.Find("rightFoot").gameObject;
			fatRider.wheelFL = fat.transform.Find("wheelFL");
			fatRider.wheelRL = fat.transform.Find("wheelRL");
			var fatHits = Kit.Add<attackedByOthers>(fat);
			fatHits.leftTarget = leftTarget;
			fatHits.rightTarget = rightTarget;
			fatHits.itself = fat.transform;
			fatHits.oppHealth = fat.transform.Find("oppHealth").gameObject;
			Clips(fat, fatRider, fatHits);
			Kit.Add<fatguyTranslate>(fat.transform.parent.gameObject).childplayer = fat.transform;

			GameObject mover = Kit.Obj("playerCrashMove");
			// A kinematic body, as Kit.Body gives by default.
			Kit.Body(mover);
			var crashMove = Kit.Add<playerCrashMove>(mover);
			crashMove.player = p.transform;
			// The crash mover starts aimed at the left target; leftBike holds the fat rival on the
			// left and rightBike holds the tall rival on the right.
			crashMove.target = crashMove.leftTarget = leftTarget;
			crashMove.rightTarget = rightTarget;
			crashMove.leftBike = new[] { fat.transform };
			crashMove.rightBike = new[] { tall.transform };
			return p;
		}

		/// <summary>An attack hitbox of the rider (tag PlayerAttack), off until a punch or kick, reaching 2 either side.</summary>
		static Transform Hitbox(string name, GameObject rider, TextMesh scorePop)
		{
			GameObject box = Kit.Obj(name, rider.transform, tag: "PlayerAttack");
			// The 4-wide box centred on the rider reaches 2 to each side, and it spans y 0 to 2.5;
			// it starts disabled.
			Kit.Box(box, new Vector3(4, 2.5f, 2), center: new Vector3(0, 1.25f, 0)).enabled = false;
			var points = Kit.Add<score>(box);
			points.player = rider.transform;
			points.scorePop = scorePop;
			return box.transform;
		}

		/// <summary>A rival (tag Opponent) at x, as child 0 of its mover; its body reaches a rider beside it.</summary>
		static GameObject Rival(string name, float x, Quaternion moverRotation, params string[] models)
		{
			// The root carries the position and the mover rotation; the rival's own rotation is
			// reset to identity after parenting.
			GameObject root = Kit.Obj(name + "Root", null, new Vector3(x, 0, 0));
			root.transform.rotation = moverRotation;
			GameObject rival = Kit.Obj(name, root.transform, tag: "Opponent");
			rival.transform.rotation = Quaternion.identity;
			// The body box is 3 wide, so it reaches 1.5 to either side of the rival's x.
			Kit.Box(rival, new Vector3(3, 2.5f, 2), center: new Vector3(0, 1.25f, 0));
			rival.AddComponent<AudioSource>();
			foreach (string model in models) Kit.Obj(model, rival.transform).AddComponent<Renderer>();
			Kit.Obj("oppHealth", rival.transform).AddComponent<Renderer>();
			// Build later looks these children up by name with Transform.Find, so the names must
			// match exactly.
			foreach (string part in new[] { "leftFoot", "rightFoot", "wheelFL", "wheelRL" }) Kit.Obj(part, rival.transform);
			return rival;
		}

		/// <summary>Gives the object's Animation the AnimationClip fields of its scripts.</summary>
		static void Clips(GameObject go, params MonoBehaviour[] scripts)
		{
			// For each script, every public instance field that holds an AnimationClip is added to
			// the object's Animation under the clip's own name and length; null fields fail the
			// pattern and are skipped.
			foreach (MonoBehaviour script in scripts)
				foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.GetValue(script) is AnimationClip clip) Kit.Anim(go, (clip.name, clip.length));
		}

		static GameObject Prefab(GameObject go)
		{
			// The same object is returned, so a new object can be created, registered and assigned
			// in one expression.
			Engine.MakePrefab(go);
			return go;
		}
	}
}
