/*
 * Adds two AudioSources at Start, one per clip, with custom rolloff and stopped. They are exposed
 * through the hidden public fields.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
	// Audio
	public AudioClip bow;
	public AudioClip click;
	[HideInInspector]
	public AudioSource bowSource;
	[HideInInspector]
	public AudioSource clickSource;

	// Use this for initialization
	void Start () {
		//Init Sound
		bowSource = gameObject.AddComponent<AudioSource>();
		clickSource = gameObject.AddComponent<AudioSource>();

		bowSource.clip = bow;
		clickSource.clip = click;

		bowSource.rolloffMode = AudioRolloffMode.Custom;
		clickSource.rolloffMode = AudioRolloffMode.Custom;

		bowSource.Stop();
		clickSource.Stop();
	}

	void Update () {

	}

}
