/*
 * Animates the title-screen Santa on track 0 of its Spine skeleton. Start queues an intro sequence
 * ending in a wave, and Update appends a blink every two seconds. A click clears the track and
 * plays one of five random reactions, three of which also play a sound. Sounds come from a SoundFX
 * component on the object named Main Camera, found on first use and then cached.
 */
using System;
using Spine.Unity;
using UnityEngine;

public class TitleSantaSpine : MonoBehaviour
{
    private SkeletonAnimation skeletonAnimation;
    private SoundFX _soundFX;

    /// <summary>
    /// Set four seconds after the object is created, so the first timed blink comes roughly six
    /// seconds in, and after that one every two seconds.
    /// </summary>
    private DateTime lastBlink = DateTime.Now.AddMilliseconds(4000);

    public void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        // Entries on track 0 play one after another; the numeric argument is the delay Spine
        // applies to each entry.
        skeletonAnimation.state.AddAnimation(0, "Cool", false, 0);

        skeletonAnimation.state.AddAnimation (0, "Blink", false, 2);
        skeletonAnimation.state.AddAnimation(0, "Look Left and Back", false, 2);
        skeletonAnimation.state.AddAnimation(0, "Blink", false, 2);
        skeletonAnimation.state.AddAnimation(0, "Look Left and Back", false, 2);
        skeletonAnimation.state.AddAnimation(0, "Blink", false, 2);
        skeletonAnimation.state.AddAnimation(0, "Look Left and Back", false, 2);
        skeletonAnimation.state.AddAnimation (0, "Blink", false, 0);
        skeletonAnimation.state.AddAnimation(0, "Cool", false, 0);

        skeletonAnimation.state.AddAnimation(0, "Wave", false, 0);
    }

    private void Update()
    {
        if (lastBlink.AddMilliseconds(2000) < DateTime.Now)
        {
            lastBlink = DateTime.Now;
            skeletonAnimation.state.AddAnimation(0, "Blink", false, 2);
        }
    }

    private SoundFX GetSoundFX()
    {
        if (_soundFX == null)
        {
            _soundFX = GameObject.Find("Main Camera").GetComponent<SoundFX> ();
        }

        return _soundFX;
    }

    public void OnMouseDown()
    {
        skeletonAnimation.timeScale = 1.0f;
        // Range with int arguments excludes the upper bound, so number is 1 to 5, each about
        // equally likely.
        int number = UnityEngine.Random.Range (1, 6);
        // Every branch clears the track first, so the reaction starts at once and any queued intro
        // or blinks are dropped.
        if (number == 1)
        {
            // Blink
            skeletonAnimation.state.ClearTracks ();
            skeletonAnimation.state.AddAnimation (0, "Blink", false, 0);
        }
        else if (number == 2)
        {
            // Cool
            skeletonAnimation.state.ClearTracks();
            skeletonAnimation.state.AddAnimation (0, "Cool", false, 0);
        }
        else if (number == 3)
        {
            // Ho Ho Ho
            skeletonAnimation.state.ClearTracks(); 
            skeletonAnimation.state.AddAnimation(0, "Ho Ho Ho", false, 0);
            GetSoundFX().audioHoHoHoFx.Play();
        }
        else if (number == 4)
        {
            // Look Around
            skeletonAnimation.state.ClearTracks();
            skeletonAnimation.state.AddAnimation(0, "Look Left and Back", false, 0);
            skeletonAnimation.state.AddAnimation(0, "Look Left and Back", false, 0);
            skeletonAnimation.state.AddAnimation(0, "Look Left and Back", false, 0);
            skeletonAnimation.state.AddAnimation(0, "Look Left and Back", false, 0);
            GetSoundFX().audiosleighBellsFx.Play();
        }
        else if (number == 5)
        {
            // Waves
            skeletonAnimation.state.ClearTracks();
            skeletonAnimation.state.AddAnimation(0, "Wave", false, 0);
            GetSoundFX().audioLaughingFx.Play();
        }
    }
}
