// Stand-in for UGUI MiniMap (an Asset Store package): the example manager, the map and an item's
// info. An item is an object named and tagged "MiniMapItem" at the info's position; the map is not
// drawn.
using UnityEngine;

public class bl_MMExampleManager : MonoBehaviour
{
	/// <summary>Set as the scene sets it.</summary>
	public bl_MiniMap MiniMap;

	public bl_MiniMap GetActiveMiniMap { get { return MiniMap; } }
}

public class bl_MiniMap : MonoBehaviour
{
	public GameObject CreateNewItem(bl_MMItemInfo item)
	{
		var mapItem = new GameObject("MiniMapItem") { tag = "MiniMapItem" };
		mapItem.transform.position = item.Position;
		return mapItem;
	}

	/// <summary>Plays the map's hit flash, which is logged.</summary>
	public void DoHitEffect() { Debug.Log("MiniMap hit effect"); }
}

public class bl_MMItemInfo
{
	public Vector3 Position;

	public bl_MMItemInfo(Vector3 position) { Position = position; }
}
