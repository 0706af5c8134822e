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
	/// The 2D trigger callback, as the game's colliders are 2D.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collided)
	{
		Debug.Log("santa triggered");
		if (collided.CompareTag("Ground"))
		{
			indicatorSpriteRender.color = Color.red;
		}
	}
}
