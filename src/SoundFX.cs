/*
 * At Start, one AudioSource per assigned clip is created on this object and stored in a hidden
 * public field, which other scripts play and stop directly. The fields stay null until Start has
 * run. No source loops or plays on awake, so callers check isPlaying before replaying a clip to
 * avoid restarting it.
 */
using UnityEngine;

public class SoundFX : MonoBehaviour {

	public AudioClip closeOneFx;
	[HideInInspector]
	public AudioSource audiocloseOneFx;
	public AudioClip hoHoHoFx;
	[HideInInspector]
	public AudioSource audioHoHoHoFx;
	public AudioClip laughingFx;
	[HideInInspector]
	public AudioSource audioLaughingFx;
	public AudioClip loveMilkAndCookiesFx;
	[HideInInspector]
	public AudioSource audioLoveMilkAndCookiesFx;
	public AudioClip merryChristmasFx;
	[HideInInspector]
	public AudioSource audioMerryChristmasFx;
	public AudioClip ohSantasHeadFx;
	[HideInInspector]
	public AudioSource audioOhSantasHeadFx;
	public AudioClip ooooffFx;
	[HideInInspector]
	public AudioSource audioOoooffFx;
	public AudioClip rudolphWhereAreYouFx;
	[HideInInspector]
	public AudioSource audioRudolphWhereAreYouFx;
	public AudioClip sleighBellsFx;
	[HideInInspector]
	public AudioSource audiosleighBellsFx;


	public AudioClip airTimeFx;
	[HideInInspector]
	public AudioSource audioAirTimeFx;
	public AudioClip landedFx;
	[HideInInspector]
	public AudioSource audioLandedFx;
	public AudioClip offSlopeFx;
	[HideInInspector]
	public AudioSource audioOffSlopeFx;
	public AudioClip slidingFx;
	[HideInInspector]
	public AudioSource audioSlidingFx;
	public AudioClip collectedFx;
	[HideInInspector]
	public AudioSource audioCollectedFx;

	/// <summary>
	/// Adds a new AudioSource component for one clip with the given loop, play-on-awake and volume
	/// settings; every call adds another component.
	/// </summary>
	private AudioSource AddAudio (AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;

		return newAudio;
	} 

	void Start () {
		audiocloseOneFx = AddAudio (closeOneFx, false, false, 1.0f);
		audioHoHoHoFx = AddAudio (hoHoHoFx, false, false, 1.0f);
		audioLaughingFx = AddAudio (laughingFx, false, false, 1.0f);
		audioLoveMilkAndCookiesFx = AddAudio (loveMilkAndCookiesFx, false, false, 1.0f);
		audioMerryChristmasFx = AddAudio (merryChristmasFx, false, false, 1.0f);
		audioOhSantasHeadFx = AddAudio (ohSantasHeadFx, false, false, 1.0f);
		audioOoooffFx = AddAudio (ooooffFx, false, false, 1.0f);
		audioRudolphWhereAreYouFx = AddAudio (rudolphWhereAreYouFx, false, false, 1.0f);
		audiosleighBellsFx = AddAudio (sleighBellsFx, false, false, 1.0f);
		
		// The sleigh motion sounds are quieter than the voice clips: 0.7 for air time, landing and
		// off-slope, and 0.5 for sliding.
		audioAirTimeFx = AddAudio(airTimeFx, false, false, 0.7f);
		audioLandedFx = AddAudio(landedFx, false, false, 0.7f);
		audioOffSlopeFx = AddAudio(offSlopeFx, false, false, 0.7f);
		audioSlidingFx = AddAudio(slidingFx, false, false, 0.5f);
		audioCollectedFx = AddAudio(collectedFx, false, false, 1.0f);
	}
}
