/*
 * Sets an indicator sprite green at start and red when this object touches a Ground-tagged
 * collider, as a trigger or a solid contact; nothing resets it.
 */
using UnityEngine;

public class FrontSleighTrigger : MonoBehaviour {

	public GameObject indicator;
	private SpriteRenderer indicatorSpriteRender;


	// Use this for initialization
	void Start ()
	{
		// indicator must be assigned in the inspector before Start runs.
		indicatorSpriteRender = indicator.GetComponent<SpriteRenderer>();
		indicatorSpriteRender.color = Color.green;
		Debug.Log("Linked indication renderer");
	}

	void OnTriggerEnter2D(Collider2D collided)
	{
		Debug.Log("Front sleigh triggered");
		if (collided.CompareTag("Ground"))
		{
			indicatorSpriteRender.color = Color.red;
		}
	}
	void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log("Front sleigh collision");

		if (collision.collider.CompareTag("Ground"))
		{
			indicatorSpriteRender.color = Color.red;
		}
	}
}
