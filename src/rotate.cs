using UnityEngine;

public class rotate : MonoBehaviour {
	
	
	public float turnSpeed = 4.0f;		// Speed of camera turning when mouse moves in along an axis
	public float panSpeed = 4.0f;		// Speed of the camera when being panned
	public float zoomSpeed = 4.0f;		// Speed of the camera going back and forth
	
	public Camera MainCamera;

	private Vector3 mouseOrigin;	// Position of cursor when mouse dragging starts
	private bool isPanning;		// Is the camera being panned?
	private bool isRotating;	// Is the camera being rotated?
	private bool isZooming;		// Is the camera zooming?
	private bool rotationLimit;
	private float rotationY;
	private float rotationX;
	private gamecontroller state;
	
	
	
	// Use this for initialization
	void Start () {
		// Touch aim only applies while the gamecontroller's aim flag is set, so exactly one
		// gamecontroller must exist in the scene.
		state = (gamecontroller)FindObjectOfType (typeof(gamecontroller));
		rotationX = transform.eulerAngles.x;
		rotationY = transform.eulerAngles.y;
		// Euler angles come back as 0 to 360. Values above 45 are shifted negative so the clamp
		// works, for example 350 becomes -10.
		if (rotationX > 45) {
			rotationX = rotationX - 360;
		}
		if (rotationY > 45) {
			rotationY = rotationY - 360;
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Get the right mouse button
		if(Input.GetMouseButtonDown(1)){
			// Get mouse origin
			mouseOrigin = Input.mousePosition;
			isPanning = true;
		}

		// Get the middle mouse button
		if(Input.GetMouseButtonDown(2)){
			// Get mouse origin
			mouseOrigin = Input.mousePosition;
			isZooming = true;
		}

		// Disable movements on button release
		if (!Input.GetMouseButton(0)) isRotating=false;
		if (!Input.GetMouseButton(1)) isPanning=false;
		if (!Input.GetMouseButton(2)) isZooming=false;

		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved && state.aim == true)
			{
				// Get finger movement since the last frame in viewport space
				Vector3 touchDeltaPosition = MainCamera.ScreenToViewportPoint(Input.GetTouch(0).deltaPosition);
				
				rotationY += touchDeltaPosition.x * turnSpeed;
				rotationY = Mathf.Clamp(rotationY, -45f, 45f);
				rotationX += - touchDeltaPosition.y * turnSpeed;
				// Pitch is clamped from -45 to 20 and yaw from -45 to 45.
				rotationX = Mathf.Clamp(rotationX, -45f, 20f);
				transform.localEulerAngles = new Vector3(rotationX , rotationY, transform.localEulerAngles.z);
			}	
		} 
		if (isPanning) {
		}
		
		 if(isZooming)
			{
			}
	}
}
