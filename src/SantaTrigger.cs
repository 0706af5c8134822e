using UnityEngine;

public class SantaTrigger : MonoBehaviour {

	public GameObject indicator;
	private SpriteRenderer indicatorSpriteRender;


	// Use this for initialization
	void Start ()
	{
		indicatorSpriteRender = indicator.GetComponent<SpriteRenderer>();
		indicatorSpriteRender.color = Color.green;
		Debug.Log("Linked indication renderer");
	}

	/// <summary>
	/// This is the 3D trigger callback, so it does not fire for 2D colliders.
	/// </summary>
	void OnTriggerEnter(Collider collided)
	{
		Debug.Log("santa triggered");
		if (collided.CompareTag("Ground"))
		{
			indicatorSpriteRender.color = Color.red;
		}
	}
}
