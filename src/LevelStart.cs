using UnityEngine;

/// <summary>
/// Exposes the task, state, star and level text fields for the start screen.
/// </summary>
public class LevelStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// UI
	public UnityEngine.UI.Text[] taskTextField;
	public UnityEngine.UI.Text[] stateTextField;
	public UnityEngine.UI.Image[] star;
	public UnityEngine.UI.Text stageLevel;
}
