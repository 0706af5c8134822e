/*
 * Shows a stuck figure at a chimney, counts clicks that push it in, and hands the last chimney
 * back to the active player's PlayerControl when popped out.
 */
using UnityEngine;

public class StuckSanta : MonoBehaviour {
	public GameObject activeSanta;
	private GameObject lastChimney;
	private Animator animator;
	private int stuck;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}

	public void JumpInChimney(GameObject chimney) {
		// Four clicks play the pushed animation; the fifth and any later click play the squashed
		// one.
		stuck = 4;
		lastChimney = chimney;
		// Parenting to the chimney makes the figure follow it.
		this.transform.parent = chimney.transform;
		this.transform.position = new Vector2(chimney.transform.position.x-8.8f, chimney.transform.position.y-.1f);
		GetComponent<Renderer>().enabled = true;
	}

	public void PopOutTheChimney() {
		Debug.Log ("Popped out the chimney!");
		PlayerControl pc = activeSanta.GetComponent<PlayerControl>();
		// Uses the chimney saved by JumpInChimney.
		pc.PopOutTheChimney(lastChimney);
		GetComponent<Renderer>().enabled = false;
	}

	void OnMouseDown() {
		// push him in
		if (stuck==0) {
			animator.Play ("SquashedDownChimney");
			Debug.Log("Squashed IN!");
		} else if (stuck>0) {
			animator.Play ("StuckSantaPushed");
			stuck--;
			Debug.Log("Squashing him in!");
		}
	}
}
