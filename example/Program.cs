// Plays the engine's part for the game's two levels, and no more: builds a level as its scene would
// hold it, calls each script's Start once and Update every frame, and sends the contacts it is told.
// dotnet run --project example -- LEVEL WIDTHxHEIGHT EVENT...
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Cameras;

public static class Engine
{
	/// <summary>
	/// Every object Add built for the current level, in creation order and inactive ones included.
	/// Get, Script and Frame search it, and Load empties it.
	/// </summary>
	public static List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Objects already sent Start. Frame adds each one on its first active frame, so Start goes
	/// once per object per level, even if the object is hidden and shown again.
	/// </summary>
	static HashSet<GameObject> started = new HashSet<GameObject>();

	/// <summary>
	/// args[0] picks the level, args[1] the screen size, and the rest are events run in order, each
	/// followed by a frame. Screen is set before Load because Load's frame sends Start.
	/// </summary>
	public static void Main(string[] args)
	{
		// "1920x1080" gives "1920" and "1080". Without an x, size[1] is out of range and Main
		// throws.
		var size = args[1].Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		Load(int.Parse(args[0]));
		foreach (var e in args.Skip(2)) Event(e);

		Console.WriteLine("active: " + string.Join(" ", objects.Where(o => o.activeSelf).Select(o => o.name)));
		Console.WriteLine("doorCounter: " + animalManager.doorCounter);
		Console.WriteLine("camera rig follows: " + Script<FreeLookCam>().target.gameObject.name);
		var sprite = Get("sprite").transform;
		Console.WriteLine("sprite scale " + sprite.localScale + " position " + sprite.localPosition);
		Console.WriteLine("arrow faces " + Get("arrow").transform.forward);
	}

	/// <summary>
	/// Unlike GameObject.Find, this also returns inactive objects. With no match, First throws;
	/// with duplicate names, the earliest object wins.
	/// </summary>
	public static GameObject Get(string name) => objects.First(o => o.name == name);

	/// <summary>
	/// Gives the first component of type T in creation order, or null when no object has one.
	/// </summary>
	static T Script<T>() where T : Component => objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	public static void Event(string e)
	{
		if (e == "down") Script<animalController>().onWalkButtonDown();
		else if (e == "up") Script<animalController>().onWalkButtonUp();
		else if (e == "next")
		{
			// Level 2 has no animalCollision, so the null check turns "next" into a plain frame
			// there. A reload happens only when the script changed loadedLevel, and the new level
			// then gets Load's frame plus the one below.
			int level = Application.loadedLevel;
			Script<animalCollision>()?.nextbutton();
			if (Application.loadedLevel != level) Load(Application.loadedLevel);
		}
		else
		{
			// "finalTruck:parking" makes finalTruck the toucher and parking's collider the one
			// touched. GameObject.Find skips inactive objects, so an inactive name gives null and
			// a NullReferenceException.
			var names = e.Split(':');
			var toucher = GameObject.Find(names[0]);
			var collider = GameObject.Find(names[1]).GetComponent<Collider>();
			// Only the toucher gets the message: a trigger zone sends the Collider itself, while a
			// solid one wraps it in a Collision.
			if (collider.isTrigger) toucher.SendMessage("OnTriggerEnter", collider);
			else toucher.SendMessage("OnCollisionEnter", new Collision { collider = collider });
		}
		Frame();
	}

	static void Load(int level)
	{
		// LoadLevel runs first: it sets loadedLevel and empties GameObject.all, so GameObject.Find
		// can return only the objects built after it.
		Application.LoadLevel(level);
		objects.Clear();
		started.Clear();
		var camera = Add("Main Camera", true, "MainCamera");
		// The camera starts disabled; the tests expect a completed level 1 to enable it.
		camera.AddComponent<Camera>().enabled = false;
		var game = camera.AddComponent<GameController>();
		game.carControls = Add("carControls");
		game.levelCompletePanel = Add("levelCompletePanel", false);
		game.levelFailedPanel = Add("levelFailedPanel", false);
		var sprite = Add("sprite");
		sprite.AddComponent<MultiresolutionObject>();
		sprite.transform.localPosition = new Vector3(2, 1, 3);
		var arrow = Add("arrow").AddComponent<lookat>();
		// By the object count, animal1 is created at (7, 0, 5) and animal2 at (8, 0, 5), so the
		// rig's position shows which one it follows.
		GameObject animal1 = Animal("animal1", true), animal2 = Animal("animal2", false);
		Add("FreeLookCameraRig").AddComponent<FreeLookCam>().target = animal1.transform;
		// The tests look this object up by name, and the name differs per level.
		var walk = Add(level == 1 ? "animalControllerUi" : "animControllers").AddComponent<animalController>();
		walk.anim1 = animal1;
		walk.anim2 = animal2;
		Zone("cage", true);
		Zone("water", true);
		var manager = Add("animalManager").AddComponent<animalManager>();
		if (level == 1)
		{
			var truck = Add("finalTruck");
			truck.AddComponent<Animation>();
			truck.AddComponent<Rigidbody>();
			truck.AddComponent<truckCollsion>();
			foreach (var animal in new[] { animal1, animal2 })
			{
				var script = animal.AddComponent<animalCollision>();
				// This gives "dummyanimal1" and "dummyanimal2", both hidden.
				script.dummyAnimal = Add("dummy" + animal.name, false);
				script.animSoundSource = animal.AddComponent<AudioSource>();
				script.animSoundss = new AudioClip { name = animal.name + "Sound" };
			}
			// Only animal1 links onward, so the chain ends at animal2.
			animal1.GetComponent<animalCollision>().nextAnimal = animal2;
			manager.animal = animal2;
			manager.animalControllerUi = walk.gameObject;
			manager.animalCamera = Add("animalCamera");
			arrow.target = Zone("parking", true);
		}
		else
		{
			manager.isPlane = true;
			manager.Oldplane = Add("Oldplane");
			manager.animControllers = walk.gameObject;
			foreach (var animal in new[] { animal1, animal2 })
				animal.AddComponent<newCollision>().animal = Add("dummy" + animal.name, false);
			animal1.GetComponent<newCollision>().newAnimal = animal2;
			manager.newPlane = Add("newPlane", false);
			manager.newPlane.AddComponent<planeCollision>();
			manager.planeControls = Add("planeControls", false);
			manager.planeCameras = Add("planeCameras", false);
			manager.mapCamera = Add("mapCamera", false);
			// These zones are solid, so touching them sends OnCollisionEnter. The runway is the
			// 22nd object built, so it sits at (22, 0, 0).
			Zone("road", false);
			arrow.target = Zone("runway", false);
			Zone("ground", false);
		}
		Frame();
	}

	static GameObject Add(string name, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.SetActive(active);
		objects.Add(o);
		return o;
	}

	static GameObject Animal(string name, bool active)
	{
		var animal = Add(name, active);
		animal.AddComponent<Animation>();
		// x is the object count just after adding, so each animal gets its own spot.
		animal.transform.position = new Vector3(objects.Count, 0, 5);
		return animal;
	}

	// A collider named after its tag, placed apart from the others.
	static Transform Zone(string tag, bool trigger)
	{
		var zone = Add(tag, true, tag);
		zone.AddComponent<Collider>().isTrigger = trigger;
		zone.transform.position = new Vector3(objects.Count, 0, 0);
		return zone.transform;
	}

	// One frame: Start for each object newly active, then Update for every active one.
	static void Frame()
	{
		// Where runs lazily over the copy, so an object shown by an earlier Start in this same
		// pass also gets Start. started.Add is true only the first time.
		foreach (var o in objects.ToList().Where(o => o.activeSelf && started.Add(o))) o.SendMessage("Start");
		// An object first shown during Update waits for the next frame's Start before it gets
		// Update.
		foreach (var o in objects.ToList().Where(o => o.activeSelf && started.Contains(o))) o.SendMessage("Update");
	}
}
