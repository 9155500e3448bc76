/*
 * Acts as a waypoint: it shows the ControllerSwitch arrow at start, and when the Player enters it
 * activates Obj, hides its minimap item and disables itself.
 */
using UnityEngine;

public class Level1Condition : MonoBehaviour {

	public GameObject Obj;
	// Use this for initialization
	void Start ()
	{
	    if (ControllerSwitch._Instance._arrow)
	    {
            ControllerSwitch._Instance._arrow.SetActive(true);
        }
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag=="Player") 
		{
			Obj.SetActive (true);
			gameObject.GetComponent<bl_MiniMapItem>().HideItem();
			gameObject.SetActive (false);
		}
	}
}
