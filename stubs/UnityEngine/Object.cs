// A stand-in for the Unity engine, which can't run here: objects, components and the parts that
// src/ calls, doing no more than the scripts and the example need.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// A destroyed object compares equal to null, as in Unity.
	/// </summary>
	public class Object {
		public string name;
		internal bool gone;
		internal virtual bool Gone => gone;

		static bool Null (Object o) => o is null || o.Gone;
		public static bool operator == (Object a, Object b) => Null(a) ? Null(b) : ReferenceEquals(a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		internal Object Clone () => (Object)MemberwiseClone();

		// There is no clock, so the delay is ignored.
		public static void Destroy (Object obj, float t = 0) {
			// The object compares equal to null at once, where Unity destroys it only at the end
			// of the current frame.
			obj.gone = true;
			if (obj is Component c) c.gameObject.components.Remove(c);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// Awake and Start reach the copy only with the next Program.Frame, whereas Unity calls
			// Awake inside Instantiate.
			GameObject g = original.Copy(null);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		public static Object FindObjectOfType (System.Type type) =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

		/// <summary>
		/// This stub takes only a GameObject, while Unity also accepts a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object {
		// Every object of the loaded scenes; the example builds and runs them through it.
		public static List<GameObject> all = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		internal override bool Gone => gone || transform.parent is not null && transform.parent.Gone;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => !Gone && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component => (T)components.Find(c => c is T);

		// Calls the method on each component that has one; a disabled script gets no message.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m != null && !(c is Behaviour b && !b.enabled)) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject Find (string name) => all.Find(g => g.activeInHierarchy && g.name == name);
		public static GameObject[] FindGameObjectsWithTag (string tag) => all.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();

		internal GameObject Copy (Transform parent) {
			GameObject g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			// Components are shallow copies, so a field that points at the original or its parts
			// still points there; Unity points such fields at the matching parts of the copy.
			g.components = components.ConvertAll(c => (Component)c.Clone());
			g.components.ForEach(c => c.gameObject = g);
			g.transform = g.GetComponent<Transform>();
			g.transform.children = new List<Transform>();
			g.transform.p = null;
			g.transform.parent = parent;
			transform.children.ForEach(t => t.gameObject.Copy(g.transform));
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Gone => gone || gameObject.Gone;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// There is no clock, so the coroutine runs through at once.
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext()) { }
		}
	}

	/// <summary>
	/// One position and one rotation: there is no parent offset, so local and world are the same.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal Transform p;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return p; }
			set {
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
			}
		}
		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.Euler(Quaternion.Angles(value, 0)); } }
		public Vector3 up => rotation * Vector3.up;
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public class Rigidbody : Component {
		public bool useGravity = true, isKinematic;
		public Vector3 velocity;
		// One frame of the force on a mass of one.
		public void AddForce (Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public class Collider : Behaviour { }
	public class MeshCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class MeshRenderer : Behaviour { }

	public class Camera : Behaviour {
		public Vector3 ScreenToViewportPoint (Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, whereas Unity clears it when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
	public class AudioClip : Object { }
	public static class AudioListener { public static bool pause; }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class Animation : Behaviour {
		public string playing; // the clip last crossfaded to
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public void CrossFade (string animation) { playing = animation; }
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
	}
	public class AnimationState { public float speed = 1; }

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
	public struct ContactPoint { public Vector3 point, normal; }
}
