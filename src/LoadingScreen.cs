/*
 * Persists across scene loads and draws loadingTexture over the whole screen while a level is
 * loading. Update sets the flag from Application.isLoadingLevel.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public Texture loadingTexture;
	private bool loading = true;

	void Awake () {
		DontDestroyOnLoad(gameObject);	}

	void Update () {
		if(Application.isLoadingLevel)
		{
			loading = true;
		}
		else
		{
			loading = false;
		}
	}

	void OnGUI () {
		if(loading){ 
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingTexture, ScaleMode.StretchToFill);
		}
	}
}
