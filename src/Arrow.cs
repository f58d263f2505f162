/*
 * Moves an arrow and scores what it hits. Start adds a Rigidbody without gravity that flies at
 * MuzzleVelocity along the arrow's forward axis. OnCollisionEnter then branches on the tag of the
 * object hit. A Target_8 hit scores through hitTarget and breaks the target into two falling
 * halves. A Human hit, handled only while the gamecontroller's Dead flag is false, drops every
 * Target_8, spawns blood and pins the arrow to the figure. Any other surface updates the score
 * once and destroys the arrow.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	public bool fire;
	public float MuzzleVelocity = 10f;
	private Vector3 initialVelocity;
	public GameObject blood;
	[HideInInspector]
	public int Bulleye;

	gamecontroller GameController;
	GameObject[] apples;
	// Use this for initialization
	void Start () {
		fire = false;

		// The velocity is computed before the body exists; for example, a forward of (0,0,1) and a
		// MuzzleVelocity of 10 give (0,0,10).
		this.initialVelocity = transform.forward * MuzzleVelocity;
		// The Rigidbody exists only after Start, and the collision branches below read it with
		// GetComponent.
		Rigidbody body = this.gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = this.initialVelocity;

		// point the rigidbody in the right direction
		this.transform.forward = this.initialVelocity.normalized;
	}

	void FixedUpdate () {
	}

	void OnTriggerEnter(Collider other){
		Debug.Log(other.gameObject.tag);
	}

	void OnCollisionEnter(Collision collision){
		Debug.Log(collision.gameObject.tag);

		if (collision.gameObject.tag == "Target_8"){
			transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
			// The score multiplier is 100, and the contact point becomes the arrow's new position;
			// hitTarget does nothing if the arrow's own MeshCollider is already disabled.
			hitTarget(collision.gameObject, collision.contacts[0].point, 100);
			// The target is removed after 2 seconds, together with its children. Until then its
			// own mesh and collider are off, child 2 is hidden, and children 0 and 1 are shown
			// with their own colliders and rigidbodies.
			Destroy(collision.gameObject, 2);
			collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
			collision.gameObject.GetComponent<Collider> ().enabled = false;
			collision.gameObject.transform.GetChild(2).gameObject.SetActive(false);
			collision.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
			collision.gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = true;
			collision.gameObject.transform.GetChild(0).gameObject.AddComponent<CapsuleCollider>();
			collision.gameObject.transform.GetChild(1).gameObject.AddComponent<CapsuleCollider>();
			collision.gameObject.transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
			collision.gameObject.transform.GetChild(1).gameObject.AddComponent<Rigidbody>();
		}else if(collision.gameObject.tag == "Human"){
			GameController = (gamecontroller)FindObjectOfType (typeof(gamecontroller));
			// Because the flag is set at once, any later arrow that hits a Human takes none of
			// this branch.
			if(GameController.Dead == false){
				GameController.Dead = true;
				// Every Target_8 gets a Rigidbody, a push of 50 along the arrow's -up axis, and is
				// detached from its parent so it falls freely.
				apples = GameObject.FindGameObjectsWithTag("Target_8");
				for(int i= 0; i < apples.Length; i++){
					apples[i].AddComponent<Rigidbody>().AddForce(-transform.up * 50);
					apples[i].transform.parent = null;
					apples[i].transform.GetChild(2).gameObject.SetActive(false);
				}
				ContactPoint contact = collision.contacts[0];
				// Rotates the blood prefab so its up axis matches the surface normal at the first
				// contact.
				Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
				Vector3 position = contact.point;
				Instantiate(blood, position, rotation);
				transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false; // Arrow mesh
				transform.GetChild(1).gameObject.SetActive(false); // Arrow trail
				transform.GetComponent<MeshCollider>().enabled = false;
				transform.GetComponent<Rigidbody>().isKinematic = true;
				transform.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
				transform.GetChild(0).GetComponent<AS_rotation>().enabled = false;
				// Assumes the hit collider has a grandparent that owns a child 0, an AudioSource
				// and an Animation. The arrow is parented to that child so it stays on the figure.
				transform.parent = collision.gameObject.transform.parent.parent.GetChild(0).transform;
				GameController.updateScore();
				collision.gameObject.transform.parent.parent.GetComponent<AudioSource>().Play();

				Debug.Log(collision.gameObject.transform.parent.parent.transform.eulerAngles.x);
				// eulerAngles.x is read back in the 0–360 range, so a pitch of -90 appears as 270
				// and falls inside 260–280.
				if (collision.gameObject.transform.parent.parent.transform.eulerAngles.x >= 260 && collision.gameObject.transform.parent.parent.transform.eulerAngles.x <= 280){
					Debug.Log("-90");
					collision.gameObject.transform.parent.gameObject.AddComponent<Rigidbody>();
					collision.gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().AddForce(-transform.up * 50);
				}else{
					Debug.Log("0");
					// Any other pitch plays "Death" at half speed and pushes the parent with twice
					// the force.
					collision.gameObject.transform.parent.parent.GetComponent<Animation>().CrossFade("Death");
					collision.gameObject.transform.parent.parent.GetComponent<Animation>()["Death"].speed = 0.5f;
					collision.gameObject.transform.parent.gameObject.AddComponent<Rigidbody>();
					collision.gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().AddForce(-transform.up * 100);
				}
			}
		}else if(fire == false) {
			fire = true;
			GameController = (gamecontroller)FindObjectOfType (typeof(gamecontroller));
			GameController.updateScore (); // Score
			transform.GetComponent<Rigidbody>().isKinematic = true;
			transform.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// objPosition defaults to the zero vector, which means "leave the arrow where it is".
	/// </summary>
	void hitTarget(GameObject hitObj, Vector3 objPosition = new Vector3(), int scoreValue = 1 ){

		// The MeshCollider is disabled at the end of this method and in the Human branch, so each
		// arrow scores at most once.
		if(transform.GetComponent<MeshCollider>().enabled == false){
			return;
		}

		this.Bulleye = PlayerPrefs.GetInt("Bulleye") + 1;
		PlayerPrefs.SetInt ("Bulleye", Bulleye);

		// Restores normal time before scoring.
		Time.timeScale = 1;
		transform.GetChild(0).GetComponent<AS_rotation>().enabled = false;
		// A contact exactly at the world origin is treated like the default and does not move the
		// arrow.
		if (objPosition != new Vector3()) {
			transform.position = objPosition;
		}

		this.fire = true;

		GameController = (gamecontroller)FindObjectOfType (typeof(gamecontroller));
		string objName = hitObj.name;
		string[] split = objName.Split('_');
		// The object name must contain '_' followed by an integer, otherwise Parse throws. For
		// example, a name like "x_5" with scoreValue 100 adds 500.
		int newScoreValue = int.Parse(split[1]) * scoreValue;
		GameController.currentScore += newScoreValue;
		GameController.updateScore (); // Score

		transform.GetComponent<MeshCollider>().enabled = false;
		transform.GetComponent<Rigidbody>().isKinematic = true;
		transform.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
		// With the body removed, the arrow follows hitObj only through the parenting on the next
		// line.
		Destroy(transform.GetComponent<Rigidbody>());
		transform.parent = hitObj.transform;
	}

}
