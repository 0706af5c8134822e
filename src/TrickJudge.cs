/*
 * Detects full turns of the player and rewards them. Every frame the player's z rotation is
 * reduced to one of eight 45-degree sectors, and each change of sector is appended to a rolling
 * text log. The log is searched for all eight sectors in increasing or in decreasing order, ending
 * back at sector 0. A match is cut out of the log, adds 200 or 250 to the score and shows a marker
 * sprite near this object; Start must have found the markers first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrickJudge : MonoBehaviour
{
    public GameObject player;
    private Quaternion playerInitialAngle;
    public float HeightAboveGround;
    public GameObject Trick1;
    public GameObject Trick2;
    public GameObject Trick3;
    public GameObject Trick4;
    public GameObject Trick5;
    private SpriteRenderer Trick1SpriteRenderer;
    private SpriteRenderer Trick2SpriteRenderer;
    private SpriteRenderer Trick3SpriteRenderer;
    private SpriteRenderer Trick4SpriteRenderer;
    private SpriteRenderer Trick5SpriteRenderer;

    public float LowJump = 10.0f;
    public float MediumJump = 20.0f;
    public float HighJump = 30.0f;
    public float VeryHighJump = 40.0f;

    public Queue<TrickState> StuntQueue = new Queue<TrickState>();
    public Queue<TrickState> TrickQueue = new Queue<TrickState>();

    private string TrickList = string.Empty;
    public TrickState LastRotation = TrickState.Unknown;
    private TrickState LastTrick = TrickState.Unknown;

    private void Start()
    {
        playerInitialAngle = player.transform.rotation;
        // Each marker object needs a child of the same name with a SpriteRenderer; all five
        // sprites start hidden.
        Trick1SpriteRenderer = Trick1.transform.FindChild("Trick1").GetComponent<SpriteRenderer>();
        Trick1SpriteRenderer.enabled = false;
        Trick2SpriteRenderer = Trick2.transform.FindChild("Trick2").GetComponent<SpriteRenderer>();
        Trick2SpriteRenderer.enabled = false;
        Trick3SpriteRenderer = Trick3.transform.FindChild("Trick3").GetComponent<SpriteRenderer>();
        Trick3SpriteRenderer.enabled = false;
        Trick4SpriteRenderer = Trick4.transform.FindChild("Trick4").GetComponent<SpriteRenderer>();
        Trick4SpriteRenderer.enabled = false;
        Trick5SpriteRenderer = Trick5.transform.FindChild("Trick5").GetComponent<SpriteRenderer>();
        Trick5SpriteRenderer.enabled = false;
    }

    private void Update()
    {
        // Eight slices with an offset of half a slice, 22.5 degrees, so each sector is centred on
        // a multiple of 45.
        GetRotationWindow(8, 180f / 8);
    }

    private int GetRotationWindow(float slices, float offset)
    {
        float currentAngle = player.transform.eulerAngles.z;

        // For example z = 30 gives (30 + 22.5) / 45 = 1.17, truncated to sector 1, and z = 350
        // gives 8.28, truncated to 8.
        int angle = (int)((currentAngle + offset) / 45f);
        // Only angles from 337.5 up to 360 reach 8, which is folded into sector 0 so the band
        // around 0 degrees is one sector.
        if (angle == slices)
        {
            angle = 0;
        }
        // The sector number is cast straight to TrickState, so its values 0 to 7 must line up with
        // the sectors.
        AddTrick((TrickState)angle);
        return (int)(currentAngle);
    }

    public void AddTrick(TrickState trick)
    {
        // Only a change of sector is recorded, so staying at one angle adds nothing. Each entry is
        // 3 characters long; for example, sector 3 is written as "T03".
        if (LastRotation != trick)
        {
            TrickList += string.Format("T{0:00}", (int)trick);
            CheckQueue();
        }
        LastRotation = trick;
    }

    private bool CheckQueue()
    {
        // A forward turn is 0 through 7 and back to 0, which is nine entries, or 27 characters.
        int spin = TrickList.IndexOf("T00T01T02T03T04T05T06T07T00");
        if (spin >= 0)
        {
            // cut out the string
            TrickList = TrickList.Remove(spin, 9 * 3);
            PlayerControl.Score = PlayerControl.Score + 200;
            DisplayTrick360Spin ();
            UnityEngine.Debug.Log ("360 Degree Spin!");
        }

        int backSpin = TrickList.IndexOf("T00T07T06T05T04T03T02T01T00");
        if (backSpin >= 0)
        {
            // cut out the string
            TrickList = TrickList.Remove(backSpin, 9 * 3);
            PlayerControl.Score = PlayerControl.Score + 250;
            DisplayTrick360BackSpin ();
            UnityEngine.Debug.Log ("360 Degree Back Spin!");
        }

        // Keeps only the last 60 characters, which is 20 entries. That limits growth and still
        // leaves room for a 9-entry spin.
        TrickList = TrickList.Substring(Mathf.Max(TrickList.Length - (3 * 20), 0));
        return false;
    }

    private void DisplayTrick360Spin()
    {
        // Placed 2 right and 4 above this object rather than the player; assigning a Vector2 sets
        // z to 0.
        Trick1.transform.position = new Vector2(transform.position.x + 2, transform.position.y + 4);
        Trick1SpriteRenderer.enabled = true;
    }

    private void DisplayTrick360BackSpin()
    {
        Trick2.transform.position = new Vector2(transform.position.x + 2, transform.position.y + 4);
        Trick2SpriteRenderer.enabled = true;
    }

    public void DisplayDelivered()
    {
        Trick3.transform.position = new Vector2(transform.position.x + 2, transform.position.y + 4);
        Trick3SpriteRenderer.enabled = true;
    }
}
