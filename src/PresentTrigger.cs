/*
 * When a Santa-tagged collider enters this trigger, PlayerControl scores the present and the
 * present object is destroyed.
 */
using UnityEngine;

public class PresentTrigger : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Santa")
		{
			PlayerControl pl = GameObject.Find("SantaSprite").GetComponent<PlayerControl>();
			pl.CollectedPresent();

			Destroy(gameObject);
		}
	}


}
