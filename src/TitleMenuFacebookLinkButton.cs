/*
 * Opens a fixed Facebook page in the browser when this object is clicked.
 */
using UnityEngine;

public class TitleMenuFacebookLinkButton : MonoBehaviour {
	void OnMouseDown() 
	{
		Application.OpenURL("https://www.facebook.com/pages/Super-Santa/0000000000000000");
	}
}
