/*
 * Ends the level once: when a Santa-tagged collider enters, it retags itself Delivered so later
 * entries are ignored, then calls EndOfLevel.
 */
using UnityEngine;

public class EndOfLevelTrigger : MonoBehaviour {

	private PlayerControl playerControl;
	// Use this for initialization
	void Start ()
	{
		playerControl = GameObject.Find("SantaSprite").GetComponent<PlayerControl>();
	}
		
	 
	void OnTriggerEnter2D(Collider2D col) {
		if (col.CompareTag("Santa") && !this.CompareTag("Delivered"))
		{
			Debug.Log("calling end of level");
			this.tag = "Delivered";
			playerControl.EndOfLevel();
		}
	}
		
}
