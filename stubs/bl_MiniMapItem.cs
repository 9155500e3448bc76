// Stand-in for the minimap asset's marker: a disabled marker is no longer drawn on the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public void HideItem()
	{
		enabled = false;
	}
}
