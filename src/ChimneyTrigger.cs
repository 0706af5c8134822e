/*
 * Each time a Santa-tagged collider enters this trigger, hands this object to
 * PlayerControl.SantasStuck.
 */
using UnityEngine;

public class ChimneyTrigger : MonoBehaviour {
	
	// Use this for initialization
	void  Start (){
		
	}
	void OnTriggerEnter2D (Collider2D col){
		if(col.tag == "Santa") {
			PlayerControl m_PlayerControl = GameObject.Find("SantaSprite").GetComponent<PlayerControl>();
			m_PlayerControl.SantasStuck(gameObject);
		}
	}
	
}
