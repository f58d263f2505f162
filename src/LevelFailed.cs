using UnityEngine;

/// <summary>
/// Holds references to the coin text fields shown on the failed screen.
/// </summary>
public class LevelFailed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public UnityEngine.UI.Text LevelCoin;
	public UnityEngine.UI.Text TotalCoin;
}
