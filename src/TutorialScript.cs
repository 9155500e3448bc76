using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first-run tutorial: step N shows tutItems[N - 1] and the control GameController.UIImage[N - 1].
/// ButtonHandler advances the steps.
/// </summary>
public class TutorialScript : MonoBehaviour {

	public static int nextTutItem;
	public static TutorialScript _instance;

	/// <summary>
	/// The hint of each of the 7 steps.
	/// </summary>
	public Text[] tutItems;

	void Awake ()
	{
		_instance = this;
		nextTutItem = 0;
	}

	public void ButtonAnimationStart ()
	{
		nextTutItem = 1;
		tutItems[0].gameObject.SetActive (true);
		ShowButton (0);
		punchingUI ();
	}

	public void ShowButton (int i)
	{
		GameController.Instance.UIImage[i].GetComponent<Image>().enabled = true;
	}

	public void punchingUI ()
	{
		iTween.PunchScale(GameController.Instance.UIImage[nextTutItem - 1], iTween.Hash("x",-0.50f,"y",-0.50f,"time",2.50f, "loopType", iTween.LoopType.loop));
	}
}
