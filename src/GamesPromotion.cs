using UnityEngine;

public class GamesPromotion : MonoBehaviour {

	void OnEnable()
	{
		StartAnimation ();
	}

	/// <summary>
	/// Starts the animation.
	/// </summary>
	void StartAnimation()
	{	
		// Only active objects tagged "Ad" at enable time are found, and each gets a looping
		// punch-scale tween.
		GameObject[] AdImages = GameObject.FindGameObjectsWithTag ("Ad");
		
		foreach(GameObject obj in AdImages)
		{
			iTween.PunchScale(obj, iTween.Hash("x",-0.50f,"y",-0.50f,"time",2.50f, "loopType", iTween.LoopType.loop));
        }
    }

	/// <summary>
	/// Raises the ad event.
	/// </summary>
	/// <param name="storeLink">Store link.</param>
	public void OnAd(string storeLink)
	{
		Application.OpenURL (storeLink);
	}

}
