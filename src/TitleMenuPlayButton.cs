/*
 * Moves from the title menu to the IntroMovie scene when the active device's Action1 button is
 * released or the object is clicked; Start first calls CoreMediator.GcsGameCircle.Connect.
 */
using InControl;
using UnityEngine;

public class TitleMenuPlayButton : CursorClickSupport
{
    // Use this for initialization
    void Start()
    {
        CoreMediator.GcsGameCircle.Connect(true, false, false);    
    }
    
    // Update is called once per frame
    void Update()
    {
        InputDevice inputDevice = InputManager.ActiveDevice;
        if (inputDevice.Action1.WasReleased)
        {
            LoadLevel();
        }
    }

    void OnMouseDown()
    {
        CursorClick();
    }

    void LoadLevel()
    {
        Application.LoadLevel("IntroMovie");
    }

    public override void CursorClick()
    {
        LoadLevel();
    }
}
