using UnityEngine;

/// <summary>
/// Spins the arrow's mesh about its long axis while enabled. Arrow disables it when the arrow sticks.
/// </summary>
public class AS_rotation : MonoBehaviour {

	public float speed = 720f;

	void Update () {
		Vector3 angles = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(angles.x, angles.y, angles.z + speed * Time.deltaTime);
	}
}
