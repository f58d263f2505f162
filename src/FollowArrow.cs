/*
 * Each LateUpdate, eases this object toward targetArrow with a Lerp factor of deltaTime×5. It
 * starts only once the frame counter, reset while no arrow is assigned, passes 3.
 */
using UnityEngine;

public class FollowArrow : MonoBehaviour {

	public bool follow;
	public GameObject targetArrow;

	private int arrowFrames;

	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {

		arrowFrames += 1;

		if (targetArrow != null && arrowFrames > 3){
			transform.position = Vector3.Lerp(transform.position, targetArrow.transform.position, Time.deltaTime * 5);
		}

		if (targetArrow == null){
			arrowFrames = 0;
		}
	}
}
