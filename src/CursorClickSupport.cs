/*
 * Base for components that respond to a cursor click through CursorClick.
 */
using UnityEngine;

public abstract class CursorClickSupport : MonoBehaviour {

	public abstract void CursorClick();

}
