/*
 * Shows or hides the three star objects by toggling their GameObjects and logs the states.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public UnityEngine.UI.Text[] taskTextField;
	public UnityEngine.UI.Text[] stateTextField;
	public UnityEngine.UI.Image[] star;

	public void stateCompleted(bool st1, bool st2, bool st3){
		Debug.Log (st1 + " " + st2 + " " + st3);
		star[0].gameObject.SetActive(st1);
		star[1].gameObject.SetActive(st2);
		star[2].gameObject.SetActive(st3);
	}
}
