/*
 * Clicking this object's collider loads the Title scene, just as the movie ending does.
 */
using UnityEngine;

public class SplashClick : MonoBehaviour
{



	void OnMouseDown()
	{
		MovieEnded();
	}

	void MovieEnded()
	{
		Application.LoadLevel("Title");
	}
}
