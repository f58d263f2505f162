/*
 * Checks Level1's aiming, shooting, hits and panels, and the loading screen, by driving the
 * scripts through Program's Finger, Shoot and Run and then reading back the objects, PlayerPrefs
 * and what the stubs record. The expected angles show the bow turning 4 degrees per full screen of
 * finger movement. Shoot(turns) therefore aims at 4 × turns degrees to the right, stopping at 45:
 * 0 turns reach the first apple, 5 the wall, 10 the head and 12 the second apple.
 */
using UnityEngine;
using Xunit;
using static Program;

public class LevelTests : World {

	static gamecontroller Game => Find<gamecontroller>();
	static string Score => Find<ScreenPanel>().RuningGameState[0].text;

	[Fact]
	public void AimTurnsTheBowAndTheReleasedArrowFlies () {
		Open("Level1");
		Transform bow = Find<rotate>().transform;
		Program.Finger(TouchPhase.Began);
		Assert.True(Game.aim);
		Program.Finger(TouchPhase.Moved, Screen.width / 2, Screen.height / 4);
		// Half a screen right and a quarter screen up give a yaw of 2 and a pitch of 359 (one
		// degree up), which is 4 degrees per full screen; the next move takes a quarter screen
		// back and a quarter more up.
		Near(new Vector3(359, 2, 0), bow.eulerAngles);
		Program.Finger(TouchPhase.Moved, -Screen.width / 4, Screen.height / 4);
		Near(new Vector3(358, 1, 0), bow.eulerAngles);

		Program.Finger(TouchPhase.Ended);
		Assert.False(Game.aim);
		GameObject arrow = Find<ScreenPanel>().currentarrow;
		Assert.NotSame(Game.arrow, arrow);
		Assert.Same(arrow, Find<FollowArrow>().targetArrow);
		Near(bow.position, arrow.transform.position);
		Near(bow.forward, arrow.transform.forward);
		Assert.True(Find<Sound>().bowSource.isPlaying);

		Program.Run(1);
		Rigidbody body = arrow.GetComponent<Rigidbody>();
		Assert.False(body.useGravity);
		// After one more frame the arrow has a Rigidbody with no gravity, and it moves along the
		// bow's forward at MuzzleVelocity.
		Near(bow.forward * arrow.GetComponent<Arrow>().MuzzleVelocity, body.velocity);
	}

	[Fact]
	public void BowTurnsOnlyWhileAimingAndWithinItsLimits () {
		Open("Level1");
		Transform bow = Find<rotate>().transform;
		Program.Finger(TouchPhase.Moved, Screen.width, Screen.height);
		Near(new Vector3(0, 0, 0), bow.eulerAngles);
		Program.Finger(TouchPhase.Began);
		for (int i = 0; i < 20; i++) Program.Finger(TouchPhase.Moved, Screen.width, Screen.height);
		// Twenty full moves would reach 80 degrees, but the bow stops at 45 right and 45 up (315);
		// thirty moves back stop it at 45 left (315) and 20 down.
		Near(new Vector3(315, 45, 0), bow.eulerAngles);
		for (int i = 0; i < 30; i++) Program.Finger(TouchPhase.Moved, -Screen.width, -Screen.height);
		Near(new Vector3(20, 315, 0), bow.eulerAngles);
	}

	[Fact]
	public void ArrowSpinsInFlightAndStopsWhenStuck () {
		Open("Level1");
		Transform mesh = Program.Shoot(10).transform.GetChild(0);
		Program.Run(2);
		float roll = mesh.eulerAngles.z;
		Program.Run(1);
		// AS_rotation turns 720 degrees a second, which is 14.4 degrees per frame at the 0.02
		// step, so the roll must change in flight and must hold once the arrow sticks.
		Assert.NotEqual(roll, mesh.eulerAngles.z, 1);
		Program.Run(60);
		roll = mesh.eulerAngles.z;
		Program.Run(1);
		Assert.Equal(roll, mesh.eulerAngles.z);
	}

	[Fact]
	public void CameraFollowsAfterMoreThanThreeFramesWithAnArrow () {
		Open("Level1");
		Transform camera = Find<FollowArrow>().transform;
		Vector3 start = camera.position;
		GameObject arrow = Program.Shoot(0);
		// The camera stays put through the release frame and the two frames after it, and it moves
		// on the next one.
		Program.Run(2);
		Near(start, camera.position);
		Program.Run(1);
		Assert.True(start != camera.position);

		Object.Destroy(arrow);
		Program.Shoot(0);
		start = camera.position;
		Program.Run(2);
		Near(start, camera.position);
	}

	[Fact]
	public void AppleHitAddsItsScoreAndSplitsTheApple () {
		Open("Level1");
		GameObject apple = GameObject.Find("Target_3");
		GameObject arrow = Program.Shoot(0);
		Program.Run(60);
		Assert.Equal("300", Score);
		Assert.Equal(1, PlayerPrefs.GetInt("Bulleye"));
		Assert.False(apple.GetComponent<MeshRenderer>().enabled);
		Assert.False(apple.GetComponent<Collider>().enabled);
		Assert.False(apple.transform.GetChild(2).gameObject.activeSelf);
		for (int i = 0; i < 2; i++) {
			GameObject half = apple.transform.GetChild(i).gameObject;
			Assert.True(half.GetComponent<MeshRenderer>().enabled);
			Assert.NotNull(half.GetComponent<CapsuleCollider>());
			Assert.NotNull(half.GetComponent<Rigidbody>());
		}
		Assert.True(apple == null);
		Assert.Null(arrow.GetComponent<Rigidbody>());
		Assert.Same(apple.transform, arrow.transform.parent);
		Assert.False(arrow.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);

		// Twelve turns ask for 48 degrees, but the bow stops at 45, where Target_5 adds 500 to
		// make 800.
		Program.Shoot(12);
		Program.Run(60);
		Assert.Equal("800", Score);
		Assert.Equal(2, PlayerPrefs.GetInt("Bulleye"));
	}

	[Fact]
	public void SpentArrowAddsNothing () {
		Open("Level1");
		// With the arrow's collider off from the release, the score text is never written and
		// stays null.
		Program.Shoot(0).GetComponent<MeshCollider>().enabled = false;
		Program.Run(60);
		Assert.Null(Score);
		Assert.Equal(0, PlayerPrefs.GetInt("Bulleye"));
	}

	[Fact]
	public void MissRefreshesTheScoreAndTakesTheArrowOut () {
		Open("Level1");
		// Five turns aim at 20 degrees, which is the wall: the score is written as 0 and the arrow
		// is destroyed.
		GameObject arrow = Program.Shoot(5);
		Program.Run(60);
		Assert.Equal("0", Score);
		Assert.True(arrow == null);
	}

	[Fact]
	public void FigureHitKillsItOnce () {
		Open("Level1");
		GameObject figure = GameObject.Find("Figure"), body = GameObject.Find("Body");
		GameObject[] apples = GameObject.FindGameObjectsWithTag("Target_8");
		GameObject arrow = Program.Shoot(10);
		Program.Run(60);
		Assert.True(Game.Dead);
		foreach (GameObject apple in apples) {
			Assert.Null(apple.transform.parent);
			Assert.NotNull(apple.GetComponent<Rigidbody>());
			Assert.False(apple.transform.GetChild(2).gameObject.activeSelf);
		}
		Transform blood = GameObject.Find("Blood").transform;
		Near(GameObject.Find("Head").transform.position, blood.position);
		// Blood faces back along the arrow, matching the contact normal of -forward that
		// Program.Move sends.
		Near(-arrow.transform.forward, blood.up);
		Assert.False(arrow.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
		Assert.False(arrow.transform.GetChild(0).GetComponent<AS_rotation>().enabled);
		Assert.False(arrow.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(arrow.GetComponent<MeshCollider>().enabled);
		Near(new Vector3(), arrow.GetComponent<Rigidbody>().velocity);
		Assert.Same(body.transform, arrow.transform.parent);
		Assert.Equal("0", Score);
		Assert.True(figure.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Death", figure.GetComponent<Animation>().playing);
		Assert.Equal(0.5f, figure.GetComponent<Animation>()["Death"].speed);
		Assert.NotNull(body.GetComponent<Rigidbody>());

		figure.GetComponent<AudioSource>().Stop();
		// Shoot(0) leaves the bow at 40 degrees, so this arrow reaches the head again, yet the
		// figure is not sounded again and the arrow stays unparented.
		GameObject second = Program.Shoot(0);
		Program.Run(60);
		Assert.False(figure.GetComponent<AudioSource>().isPlaying);
		Assert.Null(second.transform.parent);
	}

	[Fact]
	public void LyingFigureOnlyDrops () {
		Open("Level1");
		GameObject figure = GameObject.Find("Figure");
		// The stub keeps no parent offset, so laying the figure down leaves Head where it was, and
		// the 40-degree shot still reaches it.
		figure.transform.eulerAngles = new Vector3(270, 0, 0);
		Program.Shoot(10);
		Program.Run(60);
		Assert.Null(figure.GetComponent<Animation>().playing);
		Assert.NotNull(GameObject.Find("Body").GetComponent<Rigidbody>());
	}

	[Fact]
	public void LevelReadsEachRecord () {
		for (int i = 0; i < 20; i += 2) PlayerPrefs.SetInt("record_" + i, i + 100);
		Open("Level1");
		// Even records hold i + 100, and the odd ones were never set, so they read 0.
		for (int i = 0; i < 20; i++) Assert.Equal(i % 2 == 0 ? i + 100 : 0, Find<Level>().levelTask[i][4]);
	}

	[Fact]
	public void PanelsShowTheStars () {
		Open("Level1");
		LevelComplete complete = Find<LevelComplete>();
		complete.stateCompleted(true, false, true);
		Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(complete.star, s => s.enabled));
		Pause pause = Find<Pause>();
		pause.stateCompleted(true, false, true);
		Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(pause.star, s => s.gameObject.activeSelf));
	}

	[Fact]
	public void SoundMakesTwoQuietSources () {
		Open("Level1");
		Sound sound = Find<Sound>();
		Assert.Same(sound.bow, sound.bowSource.clip);
		Assert.Same(sound.click, sound.clickSource.clip);
		foreach (AudioSource source in new[] { sound.bowSource, sound.clickSource }) {
			Assert.Same(sound.gameObject, source.gameObject);
			Assert.Equal(AudioRolloffMode.Custom, source.rolloffMode);
			Assert.False(source.isPlaying);
		}
	}

	[Fact]
	public void LoadingScreenCoversTheScreenWhileALevelLoads () {
		Open("Vehicleselect");
		LoadingScreen screen = Find<LoadingScreen>();
		Application.LoadLevel("LevelSelection");
		// The screen survives LoadScene, which drops every object that is not kept.
		Assert.True(screen != null);
		GUI.texture = null;
		// Frame is used rather than Run, so the next scene is not built and loading stays set
		// while the screen draws.
		Program.Frame();
		Assert.Same(screen.loadingTexture, GUI.texture);
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), GUI.rect);
		Scenes.Load(UnityEngine.SceneManagement.SceneManager.loading);
		GUI.texture = null;
		Program.Frame();
		Assert.Null(GUI.texture);
	}
}
