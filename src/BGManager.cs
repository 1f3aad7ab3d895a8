/*
 * Background music player reached through the static bgm. Callers set the wanted clip, loop, pause
 * and fade through PlayBGM, Stop and StartFade, and Update copies that state onto the AudioSource
 * every frame.
 */
using UnityEngine;

public class BGManager : MonoBehaviour 
{
	public static BGManager bgm;

	public AudioClip currentBGM;
	public float Fade = 1.0f;
	public bool currentLoop;
	public bool autoPlay;
	public bool paused;

	AudioSource source;

	public bool playOnAwake;

	public float FadeAmount;
	public float FadeDuration;
	float startingFade;
	bool fading;

	// Use this for initialization
	void Awake () 
	{
		bgm = this;
		source = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (source.clip != currentBGM) 
		{
			source.clip = currentBGM;
		}

		if (autoPlay && !paused && !source.isPlaying && currentBGM != null)
		{
			source.Play ();
		}

		if (paused && source.isPlaying) 
		{
			source.Pause ();
		}

		source.loop = currentLoop;
		source.playOnAwake = playOnAwake;

		if (fading) 
		{
			// Linear fade: from 1 to 0 over 2 seconds, a 0.5 second frame adds -1 × 0.25, so Fade
			// drops by 0.25 and is clamped at the goal after 2 seconds.
			float fadeRatio = Time.deltaTime / FadeDuration;
			float fadeDelta = FadeAmount - startingFade;
			Fade += fadeDelta * fadeRatio;
			if (FadeAmount - startingFade > 0.0f && Fade >= FadeAmount) 
			{
				Fade = FadeAmount;
				fading = false;
			}
			else if (FadeAmount - startingFade < 0.0f && Fade <= FadeAmount) 
			{
				Fade = FadeAmount;
				fading = false;
			}
		}

		source.volume = Fade;
	}

	public void StartFade(float goal, float time)
	{
		FadeAmount = goal;
		FadeDuration = time;
		fading = true;
		startingFade = Fade;
	}

	public void PlayBGM(AudioClip newClip, bool loop)
	{
		if (source == null) {
			source = GetComponent<AudioSource> ();
		}

		currentLoop = loop;
		paused = false;
		// Replaying the current clip leaves playback as it is; only a new clip restarts it.
		if (currentBGM != newClip) 
		{
			currentBGM = newClip;
			source.Play ();
		}
	}

	public void Stop()
	{
		// Only sets the flag; Update pauses the source, and it stays paused until PlayBGM clears
		// the flag.
		paused = true;
	}

	public bool IsPlaying()
	{
		return source.isPlaying;
	}
}
