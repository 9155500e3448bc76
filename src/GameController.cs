/*
 * Runs one gameplay level from start to result. Awake resets the shared Constant flags, reads the
 * current level from PlayerPrefs to look up its time limit and enemy total, and shows the
 * objective panel after two seconds. Confirming that panel reveals the HUD and starts the
 * countdown. Killing every enemy leads either through the rate dialog or straight to the complete
 * panel. Pause, fail and complete freeze play with a near-zero time scale, and every scene load
 * restores normal time before it waits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

	/// <summary>
	/// The pause panel.
	/// </summary>
	public  GameObject pausePanel;	

	/// <summary>
	/// The G fail panel.
	/// </summary>
	public  GameObject gFailPanel;	

	/// <summary>
	/// The G complete panel.
	/// </summary>
	public  GameObject gCompletePanel;
	
	/// <summary>
	/// The rate dialog.
	/// </summary>
	public  GameObject RateDialog;
    
	/// <summary>
	/// The objective panel.
	/// </summary>
	public GameObject objectivePanel;

	/// <summary>
	/// The loading.
	/// </summary>
	public  GameObject loading;

	/// <summary>
	/// The _next.
	/// </summary>
	public  GameObject _next;

	/// <summary>
	/// The level count.
	/// </summary>
	private  int levelCount=0;

	/// <summary>
	/// The name of the level.
	/// </summary>
	private  string levelName="";

	/// <summary>
	/// The UI object.
	/// </summary>
	public   GameObject[] UIObj;

	/// <summary>
	/// The UI image.
	/// </summary>
	public   GameObject[] UIImage;

	/// <summary>
	/// The minuts.
	/// </summary>
	private  float Minuts;

	/// <summary>
	/// The hours.
	/// </summary>
	private  float Hours;

	/// <summary>
	/// The secont.
	/// </summary>
	private  float Secont;

	/// <summary>
	/// The is game fail.
	/// </summary>
	private  bool isGameFail;

	/// <summary>
	/// The is ad display.
	/// </summary>
	private  bool isAdDisplay;

	/// <summary>
	/// The clevel.
	/// </summary>
	private  int Clevel;

	/// <summary>
	/// The slevel.
	/// </summary>
	private  int Slevel;

	/// <summary>
	/// The t enemy.
	/// </summary>
	int tEnemy;

	/// <summary>
	/// The k enemy.
	/// </summary>
	int kEnemy;

	/// <summary>
	/// The lbl time.
	/// </summary>
	public Text     lblTime;

	/// <summary>
	/// The total time.
	/// </summary>
	private float totalTime = 0;

	/// <summary>
	/// The instance.
	/// </summary>
	public  static 	GameController 	Instance;

	/// <summary>
	/// The temporary level no.
	/// </summary>
	int tempLevelNo = 1;

	/// <summary>
	/// The st.
	/// </summary>
	string st=string.Empty;
	/// <summary>
	/// Time.timeScale survives scene loads, so it is reset here in case a paused or finished level
	/// left it near zero. Instance keeps the first controller that wakes.
	/// </summary>
	void  Awake () 
	{
		//Fadeing Start Initial
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1.0f, 2.0f);
            if (Instance == null)
            {
                Instance = this;

            }
		Time.timeScale = 1;
		Constant.killEnemy  			= 	0;
		Constant.isLevelFail			=   false;
		Constant.gamepause				=   false;
		Constant.isGameComplete			=   false;
		Constant.isGameOver				=   false;	
		Constant.isLevelUp				=   false;
		Constant.isTimeUp				=   false;
		Constant.isBombDisplay		 	= 	false;
		Constant.isAdDisplayOnRestart 	= 	false;
		Constant.isAdDisplayOnMainMenu  =   false;
		Constant.isTimeStart			=   false;
		Constant.isMoveToLevelSelection	=	false;

		// Levels are 1-based while the arrays are 0-based: level 3 reads timeArr[2] and
		// enemyArr[2]. The saved level must therefore be between 1 and the arrays' length.
		Constant.CurrentLevelNo 		= 	PlayerPrefs.GetInt(Constant._CurrentLevel);
		tempLevelNo 					= 	Constant.CurrentLevelNo;

		totalTime 						= 	Constant.timeArr 	[	tempLevelNo		-	1 ];				
		Constant.TotalEnemy 			=	Constant.enemyArr	[	tempLevelNo		- 	1 ];
		if (tempLevelNo == 10) 
		{
			_next.SetActive (false);
		}

		for(int  UIO=0;UIO<UIObj.Length;UIO++)
		{
			UIObj[UIO].SetActive(false);
		}
		for(int  UIm=0;UIm<UIImage.Length;UIm++)
		{
			UIImage[UIm].GetComponent<Image>().enabled = false;
		}

		Invoke("ObjecticeShown",2.0f);
	}

	/// <summary>
	/// The panel animation plays backwards first. ShowMainPanel runs 0.8 s later and is what sets
	/// isTimeStart, so the timer does not run until the player confirms.
	/// </summary>
	public void OKButton()
	{	
		ReverseAnimateObject (objectivePanel);
		AudioManager._Instance.buttonSound ();
		Invoke ("ShowMainPanel",0.8f);
	}
	void ShowMainPanel()
	{
		Constant.isTimeStart = true;
		objectivePanel.SetActive(false);
		CameraFade._instance.FadeInFadeOut ();
		for (int UIO=0; UIO<UIObj.Length; UIO++) {
			UIObj [UIO].SetActive (true);
		}
		// While the tutorial key is still 0, images 0 to 6 stay hidden and only index 7 onward is
		// shown. Level1Condition1 sets the key to 1, after which every image is shown.
		if(PlayerPrefs.GetInt("tutorial",0)==0)
		{
			for(int  UIm=0;UIm<UIImage.Length;UIm++)
			{
				if(UIm<=6)
				{
					UIImage[UIm].GetComponent<Image>().enabled = false;
				}
				else
				{
					UIImage[UIm].GetComponent<Image>().enabled = true;
				}
			}
		}
		else
		{
			for(int  UIm=0;UIm<UIImage.Length;UIm++)
			{
				UIImage[UIm].GetComponent<Image>().enabled = true;
			}
		}
		AudioManager._Instance.PlayBgMusic ();
	}
	void ObjecticeShown()
	{
		objectivePanel.SetActive (true);

	}
		
	void Update () 
	{

		// isGameOver makes this fire only once. A level whose enemy total is 0 would end on the
		// first frame.
		if (Constant.TotalEnemy == Constant.killEnemy&& !Constant.isGameOver) 
		{
			Constant.isGameOver = true;
			CameraFade._instance.FadeInFadeOut ();
			Invoke ("OnRateShown", 2.0f);
		}
	
		if (Constant.isTimeStart)
		{
			totalTime 			-= Time.deltaTime;

			CalculateTime ();
			st 				= string.Empty;
			// Example: totalTime 125.7 gives Minuts 2.095 and Secont 5.7, both truncated, so the
			// label reads "2:5" with no zero padding.
			st 			   += (int)Minuts;
			st 			   += ":";
			st  		   += (int)Secont;

			if(lblTime)
			{
				lblTime.text 	= 	st;
			}	
		}	
	}

	/// <summary>
	/// Loads the Level1 scene whatever the level number; Awake then reads the current level from
	/// PlayerPrefs again.
	/// </summary>
	public void OnRestart()
	{
		AudioManager._Instance.adSource[0].volume=1;
		AudioManager._Instance.buttonSound ();
		pausePanel.SetActive (false);

		if (Constant.isAdDisplayOnRestart) 
		{
			Constant.isAdDisplayOnRestart = false;
			Constant.isAdDisplayOnMainMenu = false;
		}

		AdsNetwork.ShowNonIncentiveAd("chartboost");
		loading.SetActive (true);
		StartCoroutine (OnLoadLevel("Level1"));
	}

	public void OnResume()
	{
		Time.timeScale 			= 1;
		AudioManager._Instance.adSource[1].volume=1;
		AudioManager._Instance.buttonSound ();
		pausePanel.SetActive (false);
	}

	public void OnPause()
	{
		AudioManager._Instance.buttonSound ();
		AudioManager._Instance.adSource [1].volume = 0;
		pausePanel.SetActive (true);
		Constant.isAdDisplayOnMainMenu = true;
		Constant.isAdDisplayOnRestart = true;
		AdsNetwork.ShowNonIncentiveAd("startapp");
		SetTimeScale ();

	}
	public void MainMenu()
	{
		AudioManager._Instance.adSource[1].volume=1;
		AudioManager._Instance.buttonSound ();
		if (Constant.isAdDisplayOnMainMenu) 
		{
			Constant.isAdDisplayOnMainMenu = false;
			Constant.isAdDisplayOnRestart = false;
		}
		AdsNetwork.ShowNonIncentiveAd("unity");
		loading.SetActive (true);
		StartCoroutine (OnLoadLevel ("MainMenu"));
	}

	public void OnRateShown()
	{
		Constant.RateUsCount++;

		// Only the stored string "yes" skips the rate dialog. OnComplete runs now and again 0.2 s
		// later, and its isGameComplete guard limits the sound and ad to the first call.
		if(PlayerPrefs.GetString("RateUs")!="yes")
		{
			RateDialog.SetActive(true);
			Constant.RateUsCount=0;
		}
		else
		{
			OnComplete();
			Invoke("OnComplete",0.2f);
		}
	}

	public void OnComplete()
	{
		if(!Constant.isGameComplete)
		{
			Constant.isGameComplete = true;
			AudioManager._Instance.levelCompleteSound ();
			AdsNetwork.ShowNonIncentiveAd("unity");
		}

		SetTimeScale ();
        gCompletePanel.SetActive(true);
		
		// _LevelCompleted holds the highest unlocked level. Finishing it (current 3, completed 3)
		// unlocks 4, but never past 10, while finishing an earlier level only rewrites the current
		// level.
		Slevel=PlayerPrefs.GetInt (Constant._CurrentLevel);
		Clevel=PlayerPrefs.GetInt(Constant._LevelCompleted);
		if(Clevel==Slevel)
		{
			if(Clevel<=9)
			{
				Clevel=Clevel +1;
				PlayerPrefs.SetInt(Constant._LevelCompleted,Clevel);
			}
		}
		else 
		{
			PlayerPrefs.SetInt (Constant._CurrentLevel, Slevel);
		}
	}

	public void OnFail()
	{
		if(!Constant.isLevelFail)
		{
			Constant.isLevelFail = true;
			// isLevelFail makes the freeze and the ad happen once, while the fail panel is shown
			// on every call.
			Invoke("SetTimeScale",0.0f);
			AdsNetwork.ShowNonIncentiveAd("unity");
		}
		gFailPanel.SetActive (true);
	
	}


	public void NextLevel()
	{
		AudioManager._Instance.buttonSound ();
		// The next level is stored as current, and MainMenu is loaded with isMoveToLevelSelection
		// set rather than the level itself.
		Slevel 			= 	tempLevelNo + 1;

		PlayerPrefs.SetInt (Constant._CurrentLevel, Slevel);
        Debug.Log("The Selected Value is==" + Slevel);

		loading.SetActive (true);
		Constant.isMoveToLevelSelection = true;

		Time.timeScale = 1;
		StartCoroutine (OnLoadLevel ("MainMenu"));
	}

	IEnumerator OnLoadLevel(string str)
	{
		// WaitForSeconds counts scaled time, so without this reset a one-second wait at the 0.0001
		// scale would last 10,000 real seconds.
		Time.timeScale = 1;
		yield return new WaitForSeconds (1);
        Application.LoadLevel(str);
	}

	void CalculateTime() 
	{
		Minuts 			= totalTime / 60;
		Hours 			= Minuts / 60;
		Secont 			= totalTime % 60;	
	}

	void SetTimeScale()
	{
		// A tiny scale rather than 0 nearly stops play. The object named As, if the scene has one,
		// is muted too.
		Time.timeScale 				= 	0.0001f;	

		if (GameObject.Find ("As")) 
		{
			GameObject.Find ("As").GetComponent <AudioSource> ().volume = 0;
		}
	}

	void ReverseAnimateObject(GameObject obj)
	{
		// Uses the last state the Animation enumerates, so it needs at least one clip. Speed -1
		// from time = length plays that clip from end to start.
		Animation anim = obj.GetComponent <Animation> ();

		string tempName = string.Empty;
		foreach (AnimationState state in anim) 
		{
			tempName = state.name;
		}
		anim[tempName].speed = -1;
		anim[tempName].time = anim[tempName].length;
		anim.Play (tempName);			
	}

	void FarwordAnimateObject(GameObject obj)
	{
		obj.SetActive (true);
		Animation anim = obj.GetComponent <Animation> ();

		string tempName = string.Empty;
		foreach (AnimationState state in anim) 
		{
			tempName = state.name;
		}
		anim[tempName].speed = 1;
		anim.Play (tempName);		
	}
}
