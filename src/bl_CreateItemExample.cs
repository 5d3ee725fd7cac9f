using UnityEngine;

public class bl_CreateItemExample : MonoBehaviour {

	
	bl_MMExampleManager exampler;
	bl_MiniMap MiniMap;

	// Use this for initialization
	void Start () {
		exampler = GetComponent<bl_MMExampleManager>();
		// The minimap is fetched once here; if the manager has none active it stays null and
		// Update does nothing from then on.
		MiniMap = exampler.GetActiveMiniMap;

	}
	
	// Update is called once per frame
	void Update () {
		//Check if minimap are active
		if(MiniMap == null)
		return;

		//Create one item on the position of mouse at screen
		if (Input.GetButtonDown("Fire1"))
		{
			CreateItem();
		}

		//On keyboard button H do hit effect on minimap
		if(Input.GetKeyDown(KeyCode.H))
		{
			MiniMap.DoHitEffect();
		}
	}



	/// <summary>
	/// Example of create one item to indicator.
	/// </summary>
	void CreateItem()
	{
		//Create orientation
		Ray mouse_at_game = Camera.main.ScreenPointToRay(Input.mousePosition); 

		// Only clicks that hit a collider create an item; clicks on empty sky create nothing.
		RaycastHit hit;

		//Shoot raycast to screen
		if( Physics.Raycast(mouse_at_game, out hit) )
		{
			Debug.DrawLine(mouse_at_game.origin, hit.point, Color.red);

			//create Item info with inspecific position in 3D space converter
			bl_MMItemInfo ItemToCreate = new bl_MMItemInfo(hit.point);

			//then Create it
			MiniMap.CreateNewItem(ItemToCreate);

		}
	}

}
