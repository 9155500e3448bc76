/*
 * Starts a one-second iTween camera fade; Awake exposes the component as _instance.
 */
using UnityEngine;

public class CameraFade : MonoBehaviour {

	public static CameraFade _instance;

	void Awake ()
	{
		_instance = this;
	}

	public void FadeInFadeOut ()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1.0f, 1.0f);
	}
}
