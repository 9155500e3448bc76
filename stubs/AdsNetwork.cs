// Stand-in for the ad service: no ad is shown, it only prints which network's ad would show.
using UnityEngine;

public class AdsNetwork
{
	public static void ShowNonIncentiveAd(string network)
	{
		Debug.Log("Ad (" + network + ") would show here");
	}
}
