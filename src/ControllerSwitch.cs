using UnityEngine;

public class ControllerSwitch : MonoBehaviour {

	public static ControllerSwitch _Instance;

	/// <summary>
	/// The objective arrow.
	/// </summary>
	public GameObject _arrow;

	/// <summary>
	/// The player on foot and the car's controls: exactly one of them is active.
	/// </summary>
	public GameObject player;
	public GameObject carControls;

	void Awake ()
	{
		_Instance = this;
	}

	/// <summary>
	/// The door button: gets the player into the car or out of it.
	/// </summary>
	public void OnDoorButtonClick ()
	{
		bool onFoot = player.activeSelf;
		player.SetActive (!onFoot);
		carControls.SetActive (onFoot);
	}
}
