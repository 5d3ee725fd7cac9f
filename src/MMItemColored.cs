using UnityEngine;

/// <summary>
/// This class will add to created item if you wish a item to get effect.
/// </summary>
public class MMItemColored : MonoBehaviour {

	/// <summary>
	/// This is Pulsing unless changed in the inspector; Fade and None are the other choices.
	/// </summary>
	public ItemEffect effect = ItemEffect.Pulsing; // Select color effect to item 
	public bool isDestroyable = false; //if you want that is destroyable.

	// Use this for initialization
	void Start () {
	
	}

}

public enum ItemEffect
{
	Pulsing, Fade, None
};
