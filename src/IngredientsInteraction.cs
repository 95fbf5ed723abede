using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using System;

// IngredientsInteraction is a value object responsible for 1 ingredients value identification
//
// Ingredient Objects are going to have sprites allocated for them but using the _allocationList while the 
// array in the json file will increase the size possibilities at the cost of identifying everything in script
public class IngredientsInteraction : MonoBehaviour 
{
	[SerializeField]
	private static string DEBUG_RESOURCE_LOCATION;
	public int debugID;
	
	// if the designer wants to set a sprite locate it in the inspector moving the 
	[SerializeField]
	public Sprite designerSetSprite;
	
	// making sure switch cases are regulated; see the top of the Awake function
	protected static List<string> _allocationList; // static root variable to keep track which has already been called
	/// <summary>
	/// DEBUG is fixed to false, so the print branches and the debug location assignment never run.
	/// </summary>
	private static bool DEBUG { get { return false; } }
	
	// flexible binding makes it easy to alter the resource location spot
	// use Debug.Log to tard all the sprites being requested in a level and
	// start from there. 
	static string RESOURCELOCATION
	{
		get
		{
			// if DEBUG is set DEBUG_RESOURCE_LOCATION will switch to a
			// manually typed up location
			const string returnRESOURCELOCATION = "Textures/ingredients1";
			if (DEBUG) DEBUG_RESOURCE_LOCATION = "Textures/ingredients1";
			return returnRESOURCELOCATION;
		}
	}
	
	// obtain one of the available ingredients in a consistant manner
	// so we don't do a random lookup
	protected static string avaliableIngredients
	{
		get
		{
			// Built once from the saved ingredient data and shared by every instance through the
			// static field.
			if (null == _allocationList)
			{
			if (DEBUG)
			{
				print(" obtaining list of avaliableIngredients if this is called twice... err");
			}
			
			JSONClass data = PersistantDataToolBox.Ingredients();
			_allocationList = new List<string>();
			for (int c = 0; c < data[PersistantDataToolBox.DATA].Count; c++)
			{
				_allocationList.Add(data[PersistantDataToolBox.DATA][c]);
			}
			}
			
			// access this list but remove from the list what is accessed (hides what 
			// is going on for the script)
			string returnString = _allocationList[0];
			// Each read consumes the head entry, so every caller gets a different ingredient in
			// saved-data order. For example, data [a,b,c] hands out a, then b, then c. Reading
			// after the list is empty throws ArgumentOutOfRangeException.
			_allocationList.RemoveAt(0);
			if (DEBUG)
			{
				print("returnString: " + returnString + " _allocationList.Count: " + _allocationList.Count);
			}
			return returnString;
		}
	}
	
	void Awake()
	{
		// Every instance clears the shared list here. Because all Awake calls in a scene run
		// before any Start, the list is rebuilt fresh for each scene before it is consumed.
		_allocationList = null;
	}
	
	void Start()
	{
		SpriteRenderer ingredientSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		
		// check if designer specified another sprite that is not contained
		// within the same spritesheet.
		if (designerSetSprite != null)
		{
			// A designer sprite skips the allocation list, so no entry is consumed for this
			// object.
			ingredientSpriteRenderer.sprite = designerSetSprite;
		}
		else
		{
		// sprite set based on the not yet used values
		string avaliablesIngredientString = avaliableIngredients;
		
		if (gameObject.name != "null")
		{
			// create available string list
			Sprite[] allSprites = Resources.LoadAll<Sprite>(RESOURCELOCATION);
			List<String> list = new List<String>();
			for (int c = 0; c < allSprites.Length; c++)
			{
				list.Add(allSprites[c].name);
			}
			
			// spreadsheet_tile_image0_0  spreadsheet_tile_image6_0
			
			// map through
			int index = list.FindIndex(delegate(string x) {
				// Prefix match: the first sprite whose name starts with the entry wins, so "x1"
				// would also match a "x10" that comes first.
				return x.StartsWith(avaliablesIngredientString);
			});
			
			// only set the sprite when a match was found
			if (index != -1) ingredientSpriteRenderer.sprite = allSprites[index];
		}
		}
	}
	
	/// <summary>
	/// Setting display shows the pickup child whose name equals this sprite's name, so child names
	/// must match sprite names.
	/// </summary>
	void OnMouseDown()
	{
		SpriteRenderer ingredientSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		// get the pickup container to react accordingly to the child component "itself"
		PickupController pickupController = 
			GameObject.Find("pickup_container").GetComponent<PickupController>();
		
		// announce that we're in an manual drag so the container doesn't drag on its own
		pickupController.manualDrag = true;
		
		// expose a way for pickupController to relocate the sprite
		pickupController.display = ingredientSpriteRenderer.sprite.name;
		
		// allow sushi protrayal to drag as well
		Sushi sushiScript = GameObject.Find("spritesheet_chopping_board").GetComponent<Sushi>();
		sushiScript.manualDrag = true;
	}
	
	void OnMouseUp()
	{
		Sushi sushiScript = GameObject.Find("spritesheet_chopping_board").GetComponent<Sushi>();
		sushiScript.manualDrag = false; // at the end of the script put it back to default

		// get the pickup container to react accordingly to the child component "itself"
		PickupController pickupController = 
			GameObject.Find("pickup_container").GetComponent<PickupController>();
		
		// when workspace is ready for another pick up and reset the pickupContainer
		pickupController.readyPickupContainer();
	}
}
