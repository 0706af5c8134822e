/*
 * Holds back the title Santa for a quarter second. Start hides the object named Santa
 * SkeletonAnimation and builds an AudioSource for the ho-ho-ho clip; Update then shows the Santa
 * and plays the clip once that time passes. Start also stops the screen from sleeping.
 */
using System;
using UnityEngine;

public class TitleSoundFx : MonoBehaviour {
    public AudioClip hoHoHoFx;

    private DateTime? delayStart;
    private GameObject santaAnimation;

    [HideInInspector]
    public AudioSource audioHoHoHoFx;
    
    AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol) {
		var newAudio = gameObject.AddComponent<AudioSource>();
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.maxDistance = 100;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }

    void Start ()
    {
        // Keeps the screen awake on this screen.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        santaAnimation = GameObject.Find("Santa SkeletonAnimation");
        santaAnimation.SetActive(false);
        delayStart = DateTime.Now.AddMilliseconds(250);
	    audioHoHoHoFx = AddAudio(hoHoHoFx, false, false, 1.0f);
	}

    void Update()
    {
        if (delayStart != null)
        {
            if (DateTime.Now > delayStart)
            {
                // Clearing the time makes this run once; later frames skip the check.
                delayStart = null;
                santaAnimation.SetActive(true);
                audioHoHoHoFx.Play();
            }
        }
    }
}
