/*
 * Builds a named scene into GameObject.all with the objects and Inspector fields that the scripts
 * read, and ends the process for any other name. Load clears SceneManager.loading first, because
 * Program.Run loads again after any frame that leaves it set. The order of Make and Add calls
 * under one parent fixes the child order that GetChild sees. Level1 makes the arrow prefab and
 * then takes it out of GameObject.all, so frames and lookups skip it while gamecontroller keeps it
 * for Instantiate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load, as Unity would load it: the names, tags, children and
/// Inspector fields that the scripts look up or use. Art is a blank placeholder.
/// </summary>
public static class Scenes {

	public static void Load (string name) {
		SceneManager.loading = null;
		if (name == "Vehicleselect") Cars();
		else if (name == "LevelSelection") Levels();
		else if (name == "Level1") Level1();
		else {
			// Exit(0) ends the whole process, so loading any other scene stops the run here.
			Debug.Log(name + " is not in the scripts: the run ends");
			System.Environment.Exit(0);
		}
	}

	static GameObject Make (string name, GameObject parent = null) {
		GameObject g = new GameObject(name);
		// A null parent leaves the object at the top level; the parent setter appends it to the
		// parent's children, in call order.
		g.transform.parent = parent?.transform;
		return g;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static void Cars () {
		// The loading screen lives only in the first scene loaded.
		Add<LoadingScreen>("LoadingScreen").loadingTexture = new Texture();
		CarSelection car = Add<CarSelection>("CarSelection");
		car.click = car.gameObject.AddComponent<AudioSource>();
		car.TotalCoin = Add<Text>("Coins");
		car.lockIcon = new[] { Add<Image>("Lock") };
		car.car = new[] { new Sprite(), new Sprite() };
		car.car_ = Add<Image>("Car");
		car.storePanel = Make("Store");
		car.CostText = new[] { Add<Text>("Cost", Make("CostPanel")).gameObject };
		car.BuyText = new[] { Make("BuyText", Make("BuyPanel")) };
		car.buy = Add<Button>("Buy");
		car.specs = new[] { Add<Image>("Speed"), Add<Image>("Control"), Add<Image>("Power"), Add<Image>("Durable") };
		foreach (Image bar in car.specs) bar.rectTransform.sizeDelta = new Vector2(0, 20);
		Add<Button>("Next");
		Add<Button>("Prev");
		Add<Button>("Drive");
	}

	static void Levels () {
		LevelSelection levels = Add<LevelSelection>("LevelSelection");
		levels.gameObject.AddComponent<AudioSource>();
		levels.click = Add<AudioSource>("Click");
		levels.btnContainer = Add<Image>("Buttons");
		Color grey = new Color(0.5f, 0.5f, 0.5f, 1);
		// Buttons are named 1_Level to 20_Level under Buttons, and each has the children Text,
		// Stars (three grey Star images) and Medal, in that order.
		for (int i = 1; i <= 20; i++) {
			GameObject button = Add<Button>(i + "_Level", levels.btnContainer.gameObject).gameObject;
			Add<Text>("Text", button);
			GameObject stars = Make("Stars", button);
			for (int j = 0; j < 3; j++) Add<Image>("Star", stars).color = grey;
			Add<Image>("Medal", button).color = grey;
		}
	}

	static void Level1 () {
		// The prefabs are assets, not objects of the scene.
		int assets = GameObject.all.Count;
		GameObject arrow = Make("Arrow");
		arrow.AddComponent<Arrow>().blood = Make("Blood");
		arrow.AddComponent<MeshCollider>();
		// Mesh becomes the arrow's child 0 and Trail its child 1, and the tests reach them by
		// those indices.
		Add<MeshRenderer>("Mesh", arrow).gameObject.AddComponent<AS_rotation>();
		Make("Trail", arrow);
		GameObject.all.RemoveRange(assets, GameObject.all.Count - assets);

		Add<gamecontroller>("GameController").arrow = arrow;
		Add<Level>("Level");
		Sound sound = Add<Sound>("Sound");
		sound.bow = new AudioClip();
		sound.click = new AudioClip();
		// The score Text starts with null text, and it stays null until gamecontroller.updateScore
		// writes it.
		Add<ScreenPanel>("ScreenPanel").RuningGameState = new[] { Add<Text>("Score") };
		Camera camera = Add<Camera>("Main Camera");
		camera.gameObject.AddComponent<FollowArrow>();
		camera.transform.position = new Vector3(0, 2, -3);
		rotate bow = Add<rotate>("Bow");
		bow.MainCamera = camera;
		bow.transform.position = new Vector3(0, 1, 0);

		// Ten units from the bow: an apple straight ahead, the wall 20 degrees to the right, the
		// figure's head at 40 and its other apple at 45.
		GameObject figure = Make("Figure");
		figure.AddComponent<Animation>();
		figure.AddComponent<AudioSource>();
		// Head sits under Body, which sits under Figure; the stub keeps world positions as set, so
		// parenting moves nothing.
		Target("Head", 40, Make("Body", figure)).tag = "Human";
		foreach (int score in new[] { 3, 5 }) {
			GameObject apple = Target("Target_" + score, score == 3 ? 0 : 45, figure);
			apple.tag = "Target_8";
			apple.AddComponent<MeshRenderer>();
			// Each apple's children are Half, Half and Leaf, in that order, and both halves start
			// hidden.
			Add<MeshRenderer>("Half", apple).enabled = false;
			Add<MeshRenderer>("Half", apple).enabled = false;
			Make("Leaf", apple);
		}
		Target("Wall", 20, null);

		Add<LevelStart>("LevelStart");
		Add<LevelFailed>("LevelFailed");
		LevelComplete complete = Add<LevelComplete>("LevelComplete");
		complete.star = Stars(complete.gameObject);
		Pause pause = Add<Pause>("Pause");
		pause.star = Stars(pause.gameObject);
	}

	/// <summary>
	/// Places a capsule collider at height 1 on a circle of radius 10 about the y axis, with the
	/// angle measured from +z toward +x: 20 degrees gives sin 0.342 and cos 0.940, so the wall
	/// stands at (3.42, 1, 9.40).
	/// </summary>
	static GameObject Target (string name, double degrees, GameObject parent) {
		GameObject g = Make(name, parent);
		g.AddComponent<CapsuleCollider>();
		double a = degrees * System.Math.PI / 180;
		g.transform.position = new Vector3(10 * (float)System.Math.Sin(a), 1, 10 * (float)System.Math.Cos(a));
		return g;
	}

	static Image[] Stars (GameObject panel) => new[] { Add<Image>("Star", panel), Add<Image>("Star", panel), Add<Image>("Star", panel) };
}
