// bikeSelectLevel 2: the road and the rider preview.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static void BikeSelect()
	{
		Ads();
		// The rider drives up the road on its wheel collider (at mass 60, drag keeps it near 40 units
		// a second) and carries the bikeselectionTrack trigger that the markers and "Trigger3" leave.
		GameObject rider = Kit.Obj("rider", null, new Vector3(-114.3209f, 0, 663.05212f));
		Rigidbody body = Kit.Body(rider, false);
		(body.mass, body.drag) = (60, 0.4f);
		Kit.Box(rider, new Vector3(1, 1, 2), true);
		wheelcolliderss drive = Kit.Add<wheelcolliderss>(rider);
		drive.race = MenuClips(rider, ("race", 1))[0];
		drive.FrontLeftWheel = Kit.Obj("frontWheel", rider.transform, new Vector3(0, 0, 0.8f)).AddComponent<WheelCollider>();
		drive.BackLeftWheel = Kit.Obj("backWheel", rider.transform, new Vector3(0, 0, -0.8f)).AddComponent<WheelCollider>();
		drive.wheel = Kit.Obj("wheel", rider.transform).transform;
		bikeselectionTrack road = Kit.Add<bikeselectionTrack>(rider);
		road.Track = Enumerable.Range(0, 5).Select(i => MenuPrefab("Track" + i)).ToArray();
		road.TimeFinishLine = MenuPrefab("TimeFinishLine");
		Kit.Box(road.TimeFinishLine, new Vector3(40, 20, 1));
		Kit.Box(Kit.Obj("Trigger3", null, new Vector3(-114.3209f, 0, 683)), new Vector3(40, 20, 1));

		// The preview bike: its rider skin is on the "biker-v3" child.
		GameObject preview = Kit.Obj("bike2", null, new Vector3(0, 0, 0));
		bike2 show = Kit.Add<bike2>(preview);
		AnimationClip[] c = MenuClips(preview, ("race", 1), ("stunt", 2), ("racing", 1), ("stunt2", 2), ("stunt3", 2));
		(show.race, show.stunt, show.racing, show.stunt2, show.stunt3) = (c[0], c[1], c[2], c[3], c[4]);
		Kit.Obj("biker-v3", preview.transform).AddComponent<Renderer>();
	}
}
