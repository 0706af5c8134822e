using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public float xMargin = 1f;		// Distance in the x axis the player can move before the camera follows.
	public float yMargin = 1f;		// Distance in the y axis the player can move before the camera follows.
	public float xSmooth = 8f;		// How smoothly the camera catches up with it's target movement in the x axis.
	public float ySmooth = 8f;		// How smoothly the camera catches up with it's target movement in the y axis.
	public Vector2 maxXAndY;	// The maximum x and y coordinates the camera can have.
	public Vector2 minXAndY;	// The minimum x and y coordinates the camera can have.
	public GameObject focusObject;
	
	private GameObject background;
	
	private float currentSpeed;
	private float smoothTime = 0.1f;
	private Vector3 velocity = Vector3.zero;
	public float defaultFOV = 10;
	private float zoomFactor = 2;
	
	
	void Start() 
	{
		background = GameObject.Find("Background");
	}
	
	void Update() {
	
	
	}
	
	
	void FixedUpdate ()
	{
		// The target is an offset of (-5, 2, -10) in the focus object's local space, which keeps
		// the camera behind, above and in front of Santa.
		Vector3 target = focusObject.transform.TransformPoint(new Vector3(-5f, 2f, -10));
		// This is speed along the camera's right axis, so moving backwards gives a negative value
		// that the clamp below lifts to the minimum.
		currentSpeed = Vector3.Dot(focusObject.transform.rigidbody2D.velocity, transform.right);
		transform.position = Vector3.SmoothDamp(transform.position, target, ref velocity, smoothTime);
		
		// Zoom eases toward the current speed. For example, size 10, speed 20, step 0.02 and
		// factor 2 give t = 0.04 and a new size of 10.4.
		defaultFOV = Mathf.Lerp(defaultFOV, currentSpeed, Time.deltaTime * zoomFactor);
		// Clamps the orthographic size to the range 2 to 18.
		defaultFOV = Mathf.Max( Mathf.Min(defaultFOV, 18), 2);
		camera.orthographicSize = defaultFOV;
		
		// Background scale follows the orthographic size so it keeps filling the view as the
		// camera zooms.
		background.transform.localScale = new Vector3(1*defaultFOV,1*defaultFOV,1);
	}
	
	
	void Awake() {
		
	}
	
	
	bool CheckXMargin()
	{
		// Returns true if the distance between the camera and the player in the x axis is greater than the x margin.
		return Mathf.Abs(transform.position.x - focusObject.transform.position.x) > xMargin;
	}
	
	
	bool CheckYMargin()
	{
		// Returns true if the distance between the camera and the player in the y axis is greater than the y margin.
		return Mathf.Abs(transform.position.y - focusObject.transform.position.y) > yMargin;
	}
	
	void TrackPlayer() {
		float newX = Mathf.Lerp(transform.position.x, focusObject.transform.position.x, xSmooth * Time.deltaTime);
		float newY = Mathf.Lerp(transform.position.y, focusObject.transform.position.y, ySmooth * Time.deltaTime);
	}
}
