using UnityEngine;

/// <summary>
/// Holds the in-game text fields and the arrow currently in flight.
/// </summary>
public class ScreenPanel : MonoBehaviour {

	public UnityEngine.UI.Text[] RuningGameState;
	public GameObject currentarrow;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
