using UnityEngine;

public class Level4Script : MonoBehaviour {

	bool isCarActive=false;
	public GameObject 	obj;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// This is an equality test. obj activates only if the kill count is exactly 2 on some
		// frame, and only once.
		if (Constant.killEnemy == 2 && !isCarActive) 
		{
			isCarActive=true;
			obj.SetActive(true);		
		}
	}
}
