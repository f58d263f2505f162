using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no scene, no saved values and no key down.
/// </summary>
public abstract class World {

	protected World () {
		GameObject.all.Clear();
		PlayerPrefs.DeleteAll();
		Input.keyDown = KeyCode.None;
		Time.deltaTime = 0.02f;
	}

	protected static void Open (string scene) {
		Scenes.Load(scene);
		Program.Run(1);
	}

	protected static void Near (Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
}
