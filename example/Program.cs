using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: runs the frames of the scenes that Scenes builds, moves the bodies,
/// tells an arrow what it reaches, and plays as a player would.
/// </summary>
public static class Program {

	static HashSet<GameObject> started = new HashSet<GameObject>();

	public static void Main () {
		Time.deltaTime = 0.02f;
		PlayerPrefs.SetInt("Coin", 25000);
		PlayerPrefs.SetInt("car1", 1);
		PlayerPrefs.SetInt("LevelCompleted", 1);
		Scenes.Load("Vehicleselect");
		Run(1);
		CarSelection car = Find<CarSelection>();
		Show(car);
		Click("Next", car.right_bttn);
		Show(car);
		Click("Buy", car.Buy_bttn);
		Show(car);
		Click("Drive", car.Drive_bttn);
		System.Console.WriteLine("driving car " + PlayerPrefs.GetInt("car"));

		LevelSelection levels = Find<LevelSelection>();
		Click("2_Level", () => levels.bttnDown(new BaseEventData { selectedObject = GameObject.Find("2_Level") }));
		System.Console.WriteLine("level " + PlayerPrefs.GetInt("CurrentLevel"));

		// At the apple, the wall, then the figure.
		Text score = Find<ScreenPanel>().RuningGameState[0];
		foreach (int turns in new[] { 0, 5, 5 }) {
			GameObject arrow = Shoot(turns);
			Run(60);
			System.Console.WriteLine("score " + score.text + ", arrow " + (arrow == null ? "taken out" : "stuck"));
		}
		System.Console.WriteLine("figure: " + GameObject.Find("Figure").GetComponent<Animation>().playing);
	}

	static void Show (CarSelection car) =>
		System.Console.WriteLine("car " + CarSelection.carNumber + ": coins " + car.TotalCoin.text + ", lock " + (car.lockIcon[0].enabled ? "on" : "off"));

	// A click reaches the script only while the button is interactable, as in Unity.
	static void Click (string button, System.Action onClick) {
		if (GameObject.Find(button).GetComponent<Button>().interactable) onClick();
		Run(2);
	}

	/// <summary>
	/// Runs frames; after a LoadLevel it builds the scene named.
	/// </summary>
	public static void Run (int frames) {
		for (int i = 0; i < frames; i++) {
			Frame();
			if (SceneManager.loading != null) Scenes.Load(SceneManager.loading);
		}
	}

	public static void Frame () {
		List<GameObject> live = GameObject.all.FindAll(g => g.activeInHierarchy);
		List<GameObject> fresh = live.FindAll(started.Add);
		fresh.ForEach(g => g.SendMessage("Awake"));
		fresh.ForEach(g => g.SendMessage("Start"));
		foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" }) {
			foreach (GameObject g in live) {
				if (g.activeInHierarchy) g.SendMessage(message);
			}
		}
		foreach (GameObject g in GameObject.all.FindAll(g => g.activeInHierarchy)) Move(g);
	}

	// An arrow reaches an object with a collider when it comes within half a unit of it.
	static void Move (GameObject g) {
		Rigidbody body = g.GetComponent<Rigidbody>();
		if (body == null || body.isKinematic) return;
		Vector3 from = g.transform.position;
		g.transform.position = from + body.velocity * Time.deltaTime;
		if (g.GetComponent<Arrow>() == null) return;
		foreach (GameObject other in GameObject.all.FindAll(o => o.activeInHierarchy && o != g)) {
			Collider collider = other.GetComponent<Collider>();
			Vector3 at = other.transform.position;
			if (collider != null && collider.enabled && (g.transform.position - at).magnitude < 0.5f && (from - at).magnitude >= 0.5f) {
				g.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = at, normal = -g.transform.forward } } });
				return;
			}
		}
	}

	public static T Find<T> () where T : Object => (T)Object.FindObjectOfType(typeof(T));

	/// <summary>
	/// A finger on the screen for a frame, moving by x and y pixels.
	/// </summary>
	public static void Finger (TouchPhase phase, float x = 0, float y = 0) {
		Input.touches = new[] { new Touch { phase = phase, deltaPosition = new Vector2(x, y) } };
		Run(1);
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// Draws the bow, turns it right for the given frames with a finger that moves a screen's width
	/// each frame, and releases it. Returns the arrow shot.
	/// </summary>
	public static GameObject Shoot (int turns) {
		Finger(TouchPhase.Began);
		for (int i = 0; i < turns; i++) Finger(TouchPhase.Moved, Screen.width);
		Finger(TouchPhase.Ended);
		return Find<ScreenPanel>().currentarrow;
	}
}
