// Stand-in for the iTween tweening library: a tween is an iTween component that holds its
// arguments on its target, so that it can be found and destroyed. Nothing is animated or drawn.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	public Hashtable args;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	public static void CameraFadeAdd()
	{
		if (!GameObject.Find("iTween Camera Fade"))
			new GameObject("iTween Camera Fade");
	}

	public static void CameraFadeFrom(float amount, float time)
	{
		PunchScale(GameObject.Find("iTween Camera Fade"), Hash("amount", amount, "time", time));
	}
}
