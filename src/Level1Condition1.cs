/*
 * Holds back a level's enemies until the player's car reaches this trigger. Entering it with the
 * PlayerCar tag hides Obj. For some levels it also runs the door action and reveals every
 * enemyObj. On level 1 the reveal is deferred to the tutorial, and Update also reveals them once
 * the tutorial reaches step 8.
 */
using UnityEngine;

public class Level1Condition1 : MonoBehaviour
{
    public GameObject Obj;
    public GameObject[] enemyObj;

    public static Level1Condition1 _Instance;

    void Start ()
    {
        _Instance = null;
        if (_Instance == null)
        {
            _Instance = this; 
        }
    }

    void Update()
    {
        // Fires once per install: setting tutorial to 1 stops this check and makes later level 1
        // runs skip the tutorial in CallingAnim.
        if (TutorialScript.nextTutItem == 8 && PlayerPrefs.GetInt("tutorial",0)==0)
        {
            PlayerPrefs.SetInt("tutorial",1);
            Debug.Log("Enemy are shown......");
            ShownEnemy();
        }
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PlayerCar")
        {
            // Disabling the collider first keeps later entries from running this again.
            gameObject.GetComponent<BoxCollider>().enabled = false;

            if (Obj)
            {
                Obj.GetComponent<bl_MiniMapItem>().HideItem();
                Obj.SetActive(false);
            }

            // Levels 3, 5 and 8 still disable the collider and hide Obj, but open no door and
            // reveal no enemies here.
            if (Constant.CurrentLevelNo == 1)
            {
                ControllerSwitch._Instance.OnDoorButtonClick();
                Invoke("CallingAnim", 0.2f);
            }

            else if (Constant.CurrentLevelNo == 2)
            {
                ControllerSwitch._Instance.OnDoorButtonClick();
                ShownEnemy();
            }
            else if(Constant.CurrentLevelNo ==4)
            {
                ControllerSwitch._Instance.OnDoorButtonClick();
                ShownEnemy();
            }
            else if (Constant.CurrentLevelNo == 6)
            {
                ControllerSwitch._Instance.OnDoorButtonClick();
                ShownEnemy();
            }
            else if (Constant.CurrentLevelNo == 7)
            {
                ControllerSwitch._Instance.OnDoorButtonClick();
                ShownEnemy();
            }
            else if(Constant.CurrentLevelNo==9)
            {
                ControllerSwitch._Instance.OnDoorButtonClick();
                ShownEnemy();
            }
            else if (Constant.CurrentLevelNo == 10)
            {
                ControllerSwitch._Instance.OnDoorButtonClick();
                ShownEnemy();
            }
        }
    }

    /// <summary>
    /// Runs 0.2 s after the level 1 door action. During the tutorial the enemies instead wait for
    /// the step-8 check in Update.
    /// </summary>
    void CallingAnim()
    {
        if (PlayerPrefs.GetInt("tutorial",0) == 0)
        {
            TutorialScript._instance.ButtonAnimationStart();
        }

        else
        {
            ShownEnemy();
        }
    }

    public void ShownEnemy()
    {
        for (int i = 0; i < enemyObj.Length; i++)
        {
            enemyObj[i].SetActive(true);
        }
    }
}
