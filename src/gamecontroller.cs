using UnityEngine;

/// <summary>
/// Holds the level's score and whether the figure is dead. A touch that begins draws the bow, and
/// when it ends an arrow is shot from the transform that rotate aims.
/// </summary>
public class gamecontroller : MonoBehaviour {

	public GameObject arrow;
	[HideInInspector]
	public bool Dead;
	[HideInInspector]
	public bool aim;
	[HideInInspector]
	public int currentScore;

	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				aim = true;
			} else if (Input.GetTouch(0).phase == TouchPhase.Ended && aim == true) {
				aim = false;
				shoot ();
			}
		}
	}

	void shoot () {
		Transform bow = ((rotate)FindObjectOfType (typeof(rotate))).transform;
		GameObject newArrow = Instantiate(arrow, bow.position, bow.rotation);
		((FollowArrow)FindObjectOfType (typeof(FollowArrow))).targetArrow = newArrow;
		((ScreenPanel)FindObjectOfType (typeof(ScreenPanel))).currentarrow = newArrow;
		((Sound)FindObjectOfType (typeof(Sound))).bowSource.Play();
	}

	public void updateScore () {
		((ScreenPanel)FindObjectOfType (typeof(ScreenPanel))).RuningGameState[0].text = currentScore + "";
	}
}
