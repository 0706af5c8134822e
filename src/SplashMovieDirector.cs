/*
 * Keeps the screen awake during the splash and loads Title when MovieEnded is called.
 */
using UnityEngine;

public class SplashMovieDirector : MonoBehaviour {

	// Use this for initialization
	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void MovieEnded()
	{
		Application.LoadLevel("Title");
	}
}
