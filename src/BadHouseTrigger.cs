/*
 * On Santa's first entry, reports a bad-house delivery to PlayerControl and TrickJudge, then
 * retags itself so it fires only once.
 */
using UnityEngine;

public class BadHouseTrigger : MonoBehaviour {
	private TrickJudge trickJudge;

	// Use this for initialization
	void  Start (){
		trickJudge = GameObject.Find("Main Camera").GetComponent<TrickJudge>();
	}
	void OnTriggerEnter2D (Collider2D col){
		if(col.tag == "Santa") {
			if(!transform.CompareTag("Delivered")) {
				PlayerControl m_PlayerControl = GameObject.Find("SantaSprite").GetComponent<PlayerControl>();
				m_PlayerControl.DeliverToBadHouse();			
				trickJudge.DisplayDelivered();
				// The tag check above then blocks repeat deliveries to this house.
				transform.tag = "Delivered";
			}
		}
	}
}
