using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene that the start builds, frames stepped and keys pressed through the engine's stand-in.
public class GameTests {

	public GameTests () {
		Engine.scene = Play.Build;
		Engine.Load(0);
	}

	static GameObject Tagged (string tag) => GameObject.FindGameObjectWithTag(tag);
	static ShootKnife Shooter => Tagged("Butcher").GetComponent<ShootKnife>();
	static GameObject Spawned (string name) => Engine.objects.Find(g => g.name == name + "(Clone)");

	static void Run (float seconds) {
		for (int i = 0; i < seconds / Time.deltaTime; i++) Engine.Step();
	}

	static void Press (KeyCode key) {
		Input.pressed.Add(key);
		Engine.Step();
	}

	// A knife put on the sheep at the time given.
	static void Hit (float time) {
		Time.timeSinceLevelLoad = time;
		Object.Instantiate(Shooter.OriginalKnife, Tagged("Sheep").transform.position, Quaternion.identity);
		Engine.Step();
	}

	[Fact]
	public void PlatformsAndBuildingsScrollAndComeBack () {
		Shooter.enabled = false;
		GameObject platform = Tagged("Ground"), building = Tagged("Building");
		Run(0.2f);
		Assert.Equal(-13, platform.transform.position.x, 1);
		Assert.Equal(-15.2, building.transform.position.x, 1);
		Run(0.4f);
		Assert.Equal(platform.GetComponent<MovePlatform>().NextPlatform.transform.position.x + 10, platform.transform.position.x, 1);
		Run(7);
		Assert.Equal(building.GetComponent<MoveBuildings>().NextBuilding.transform.position.x + 15, building.transform.position.x, 1);
	}

	[Fact]
	public void UpJumpsFromTheGroundOnly () {
		Shooter.enabled = false;
		Rigidbody body = Tagged("Sheep").GetComponent<Rigidbody>();
		Engine.Step();
		Press(KeyCode.UpArrow);
		Assert.True(body.GetComponent<JumpSheep>().JumpSFX.isPlaying);
		Run(0.2f);
		Press(KeyCode.UpArrow);
		Assert.InRange(body.velocity.y, 5, 7);
		Run(2);
		Press(KeyCode.UpArrow);
		Assert.True(body.velocity.y > 7);
	}

	[Fact]
	public void TheButcherThrowsKnivesThatLandOnThePlatforms () {
		for (int i = 0; i <= 150 && Spawned("Knife") == null; i++) Engine.Step();
		GameObject knife = Spawned("Knife");
		AudioSource sound = Tagged("ThrowSFX").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Shooter.enabled = false;
		Object.Destroy(Tagged("Sheep"));
		Run(2);
		Assert.DoesNotContain(knife, Engine.objects);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void AKnifeOnTheSheepEndsTheRun () {
		Hit(5);
		Assert.Null(Tagged("Sheep"));
		Assert.Equal(1, Spawned("Explosion").transform.position.y, 1);
		Assert.False(Shooter.enabled);
		Assert.False(Tagged("Ground").GetComponent<MovePlatform>().enabled || Tagged("Building").GetComponent<MoveBuildings>().enabled);
		Assert.False(Tagged("SheepRunSFX").GetComponent<AudioSource>().isPlaying || Tagged("ButcherRunningSFX").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(5, Tagged("Butcher").GetComponent<GameStatus>().TimeSurvived);
	}

	[Fact]
	public void TheEndScreenShowsTheTimeOfTheHit () {
		Hit(119.6f);
		Run(1.1f);
		Assert.Null(Spawned("Explosion"));
		Assert.NotNull(Spawned("Mandi"));
		Run(3.1f);
		Assert.True(Tagged("Butcher").GetComponent<GameStatus>().Canv.activeSelf);
		Assert.Equal("1:59", Engine.objects.Find(g => g.name == "txtSurvive").GetComponent<Text>().text);
	}

	[Fact]
	public void EnterRestartsAndEscapeQuits () {
		Hit(5);
		Run(4.2f);
		Press(KeyCode.Return);
		Assert.NotNull(Tagged("Sheep"));
		Assert.Equal(0, Time.timeSinceLevelLoad);
		Hit(5);
		Run(4.2f);
		Press(KeyCode.Escape);
		Assert.False(Engine.running);
	}
}
