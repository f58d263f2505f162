/*
 * Holds the result screen's UI references. stateCompleted shows or hides the three star images by
 * enabling their Image components only.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public UnityEngine.UI.Text[] taskTextField;
	public UnityEngine.UI.Text[] stateTextField;
	public UnityEngine.UI.Image[] star;

	public UnityEngine.UI.Text LevelCoin;
	public UnityEngine.UI.Text TotalCoin;
	public UnityEngine.UI.Text LevelScore;

	public void stateCompleted(bool st1, bool st2, bool st3){
		star[0].enabled = st1;
		star[1].enabled = st2;
		star[2].enabled = st3;
	}
}
