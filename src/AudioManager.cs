/*
 * Plays the game's sounds through two audio sources: one-shot effects on source 0, and background
 * music set as the clip of source 1 and started. Awake publishes the component as _Instance for
 * other scripts.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager _Instance;

	/// <summary>
	/// [0] plays the effects, [1] the background music.
	/// </summary>
	public AudioSource[] adSource;

	public AudioClip buttonClip;
	public AudioClip levelCompleteClip;
	public AudioClip bgMusic;

	void Awake ()
	{
		_Instance = this;
	}

	public void buttonSound ()
	{
		adSource[0].PlayOneShot (buttonClip);
	}

	public void levelCompleteSound ()
	{
		adSource[0].PlayOneShot (levelCompleteClip);
	}

	public void PlayBgMusic ()
	{
		adSource[1].clip = bgMusic;
		adSource[1].Play ();
	}
}
