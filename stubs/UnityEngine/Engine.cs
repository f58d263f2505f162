// A stand-in for the Unity engine, which can't run here: time, input, saved values, scene loading,
// drawing and UI, as plain values that the example sets and reads.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Debug {
		public static void Log (object message) => System.Console.WriteLine(message);
	}

	/// <summary>
	/// Keeps values in memory by key. A missing key reads 0.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt (string key) => values.GetValueOrDefault(key) is int i ? i : 0;
		public static float GetFloat (string key) => values.GetValueOrDefault(key) is float f ? f : 0;
		public static void SetInt (string key, int value) => values[key] = value;
		public static void SetFloat (string key, float value) => values[key] = value;
		public static void DeleteAll () => values.Clear();
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;
		public static bool[] mouseDown = new bool[3], mouseHeld = new bool[3];
		public static Vector3 mousePosition;
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
		public static bool GetKeyDown (KeyCode key) => key == keyDown;
		public static bool GetMouseButtonDown (int button) => mouseDown[button];
		public static bool GetMouseButton (int button) => mouseHeld[button];
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}
	public enum TouchPhase { Began, Moved, Ended }
	public enum KeyCode { None, Escape }

	public static class Application {
		public static bool isLoadingLevel => SceneManagement.SceneManager.loading != null;
		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	public static class Screen {
		/// <summary>
		/// This stub fixes the screen at 1280 by 720, where Unity reports the real screen size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class GUI {
		// What was last drawn.
		public static Texture texture;
		public static Rect rect;
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) { rect = position; texture = image; }
	}
	public class Texture : Object { }
	public enum ScaleMode { StretchToFill }
	public class Sprite : Object { }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : System.Attribute { }
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite overrideSprite;
		public Color color = Color.white;
		public RectTransform rectTransform = new RectTransform();
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData {
		public GameObject selectedObject;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The scene for the example to build; null once it is built.
		public static string loading;

		public static void LoadScene (string sceneName) {
			loading = sceneName;
			// Objects not kept by DontDestroyOnLoad are destroyed right at the call, and the scene
			// is built only when the example reads loading; Unity instead finishes the load in the
			// next frame.
			GameObject.all.ForEach(g => g.gone |= !g.kept);
			GameObject.all.RemoveAll(g => g.gone);
		}
	}
}
