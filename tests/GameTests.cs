/*
 * Drives the game through Engine with the same arguments the command line takes, then checks which
 * objects are shown, which clips are playing and where transforms end up. Each Run or Touch loads
 * a level again, so one test can play several rounds from a fresh scene. Tests that send more
 * events call Engine.Event directly, which also runs a frame after each one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static void Run(string args) => Engine.Main(args.Split(' '));
	static bool Shown(string name) => Engine.Get(name).activeSelf;
	static bool Playing(string name, string clip) => Engine.Get(name).GetComponent<Animation>().IsPlaying(clip);

	// Loads the level, shows the object as a scene would have it by then, and sends the contact.
	static void Touch(string level, string contact)
	{
		Run(level + " 800x480");
		// Event finds the toucher with GameObject.Find, which skips inactive objects, and newPlane
		// starts hidden. Because it is shown after Load's frame, it gets Start in the frame that
		// follows the contact.
		Engine.Get(contact.Split(':')[0]).SetActive(true);
		Engine.Event(contact);
	}

	static void AssertPanel(string panel)
	{
		// A null panel requires both panels to stay hidden, as for the road.
		Assert.Equal(panel == "levelCompletePanel", Shown("levelCompletePanel"));
		Assert.Equal(panel == "levelFailedPanel", Shown("levelFailedPanel"));
	}

	[Fact]
	public void TruckParkingWinsAndWaterFails()
	{
		Touch("1", "finalTruck:parking");
		Assert.True(Engine.Get("finalTruck").GetComponent<Rigidbody>().isKinematic);
		AssertPanel("levelCompletePanel");
		// The second Touch reloads level 1, so both panels start hidden again.
		Touch("1", "finalTruck:water");
		AssertPanel("levelFailedPanel");
	}

	[Theory]
	[InlineData("newPlane:water", "levelFailedPanel")]
	[InlineData("newPlane:road", null)]
	[InlineData("newPlane:runway", "levelCompletePanel")]
	[InlineData("newPlane:ground", "levelFailedPanel")]
	public void PlaneLandsOnlyOnRunway(string contact, string panel)
	{
		Touch("2", contact);
		AssertPanel(panel);
	}

	[Theory]
	[InlineData("1")]
	[InlineData("2")]
	public void AnimalInWaterFails(string level)
	{
		Touch(level, "animal1:water");
		AssertPanel("levelFailedPanel");
	}

	[Fact]
	public void TruckTakesBothAnimals()
	{
		Run("1 800x480 down animal1:cage up");
		Assert.True(Shown("animal2"));
		Assert.True(Playing("finalTruck", "door1Close") && Playing("finalTruck", "door2open"));
		// FreeLookCam's Update copies its target's position, so equal positions show the rig now
		// follows animal2.
		Assert.Equal(Engine.Get("animal2").transform.position, Engine.Get("FreeLookCameraRig").transform.position);
		Assert.False(Shown("carControls"));
		foreach (var e in "down animal2:cage up".Split(' ')) Engine.Event(e);
		Assert.True(Playing("finalTruck", "door2Close"));
		Assert.Equal(2, animalManager.doorCounter);
		Assert.True(new[] { "dummyanimal1", "dummyanimal2", "carControls" }.All(Shown));
		Assert.True(new[] { "animal1", "animal2", "animalControllerUi", "animalCamera" }.All(name => !Shown(name)));
		Assert.True(Engine.Get("Main Camera").GetComponent<Camera>().enabled);
		Assert.Equal(Engine.Get("animal2").transform.position, Engine.Get("FreeLookCameraRig").transform.position);
	}

	[Fact]
	public void PlaneSwapsInOnceBothAnimalsAreIn()
	{
		Run("2 800x480 down animal1:cage down animal2:cage");
		Assert.False(Shown("Oldplane") || Shown("animControllers"));
		Assert.True(new[] { "newPlane", "planeControls", "planeCameras", "mapCamera" }.All(Shown));
	}

	[Fact]
	public void WalkButtonDrivesTheAnimalOutside()
	{
		Run("1 800x480 down");
		Assert.True(Playing("animal1", "Walk"));
		Engine.Event("up");
		Assert.True(Playing("animal1", "Idle"));
		Engine.Event("animal1:cage");
		Engine.Event("down");
		Assert.True(Playing("animal2", "Walk"));
		Engine.Event("up");
		Assert.True(Playing("animal2", "Idle"));
	}

	[Fact]
	public void NextButtonLoadsThePlaneLevel()
	{
		// LoadLevel emptied GameObject.all, so Find sees only the level-2 objects.
		Run("1 800x480 next");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Oldplane"));
		Assert.Null(GameObject.Find("finalTruck"));
	}

	[Fact]
	public void SpriteKeepsItsLayoutOnAWideScreen()
	{
		Run("1 1920x1080");
		// 480/800 × 1920/1080 ≈ 1.0667, so the sprite's x of 2 should become about 2.1333, while
		// its y, z and the scale's y and z stay put.
		float factor = 480f / 800 * 1920 / 1080;
		var sprite = Engine.Get("sprite").transform;
		Assert.Equal(factor, sprite.localScale.x, 4);
		Assert.Equal(2 * factor, sprite.localPosition.x, 4);
		Assert.Equal((1f, 1f, 1f, 3f), (sprite.localScale.y, sprite.localScale.z, sprite.localPosition.y, sprite.localPosition.z));
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		var animal = Engine.Get("animal1").transform;
		var before = animal.localPosition;
		// The position is read first, so only the ratio matters: x should be multiplied by the
		// same factor, with y and z left alone.
		MultiresolutionObject.MultiScaleX(animal.gameObject);
		Assert.Equal(before.x * factor, animal.localPosition.x, 4);
		Assert.Equal((before.y, before.z), (animal.localPosition.y, animal.localPosition.z));
	}

	[Fact]
	public void ArrowFacesItsTarget()
	{
		Run("2 800x480");
		// The arrow is created at the origin and the runway at (22, 0, 0), so the unit vector is
		// (22/22, 0/22, 0/22). That is exactly (1, 0, 0), which an exact comparison needs.
		Assert.Equal(new Vector3(1, 0, 0), Engine.Get("arrow").transform.forward);
	}
}
