/*
 * A cursor-driven button that logs when the cursor focuses or leaves it. It subscribes to
 * CursorEnter and CursorExit while enabled and unsubscribes when disabled, so the handlers are
 * never attached twice.
 */
using System;
using UnityEngine;

public class SpriteButtonCursorSupport : CursorSupport {

	void OnEnable()
	{
		CursorEnter += WhenCursorEnters;
		CursorExit += WhenCursorExits;
	}
	
	void OnDisable()
	{
		CursorEnter -= WhenCursorEnters;
		CursorExit -= WhenCursorExits;
	}
	
	private void WhenCursorEnters(object sender,EventArgs e)
	{
		Debug.Log("    Focused on "+this.gameObject.name);
	}
	
	private void WhenCursorExits(object sender,EventArgs e)
	{
		Debug.Log("    Exit on "+this.gameObject.name);
	}
}
