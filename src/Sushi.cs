using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Sushi : MonoBehaviour {
	
	[SerializeField]
	protected GameObject debugTriggerOther = null;
	[SerializeField]
	protected string debugTriggerOtherName = null;
	[SerializeField]
	public Sprite[] designSushiException;
	
	[SerializeField]
	public Sprite[] tamago,ika,maguro,amaEbi,aji,salmon,ebi,sayori,tai;
	public string _itemRender = string.Empty;
	[SerializeField]
	public bool manualDrag = false;
	[SerializeField]
	protected string last_added_ingredient = string.Empty;
	[HideInInspector]
	protected Dictionary<string,RecipeLinkedList> _recipes = null;
	
	//sprite names
	[HideInInspector]
	public string TAMAGO{get{return "tamago";}}
	[HideInInspector]
	public string IKA{get{return "ika";}}
	[HideInInspector]
	public string MAGURO{get{return "maguro";}}
	[HideInInspector]
	public string AMAEBI{get{return "amaEbi";}}
	[HideInInspector]
	public string AJI{get{return "aji";}}
	[HideInInspector]
	public string SALMON{get{return "salmon";}}
	[HideInInspector]
	public string EBI{get{return "ebi";}}
	[HideInInspector]
	public string SAYORI{get{return "sayori";}}
	[HideInInspector]
	public string TAI{get{return "tai";}}
	
	[HideInInspector]
	protected string[] designSushiExceptionArray{
		get{
			string[] arrayString = new string[designSushiException.Length];
			for(int i=0;i<arrayString.Length;++i){
				arrayString[i] = (designSushiException[i].name);
			}
			return arrayString;
		}
	}
	
	//validate current itemRender to update the item display and last_added_ingredient
	public string itemRender{
		get{
			return _itemRender;
		}
		set{
			
			// Clearing bypasses validation so the board can always be reset.
			if(value == string.Empty){
				_itemRender = string.Empty;
				return;
			}
			
			// dirty flag if a new itemName is passed
			if(_itemRender != value){
				// has the item been validated
				string valid_item_name = buildList(value);
				
				// buildList returns the recipe step when accepted and empty otherwise, so a
				// non-empty result means valid; rice is always accepted as the recipe start.
				if(valid_item_name != string.Empty || value == "rice"){
					_itemRender = value;
				}
			}
			
		}
	}
	
	//validate the request in respect to the recipe of the item being built
	//ex: you cant add avocado to sushi with ika, but we require the avocado command to create the sushi
	private string buildList(string addIngredient){
		
		//previous ingredient
		string previousIngredient = Utilities.isChildVisibleReturnNameByFirstFound(sushiready.transform);
		
		//list of valid tags to test against
		var recipeList = recipes;
		
		foreach (string key in recipeList.Keys) { 
			RecipeLinkedList item = recipeList[key];
			string add = item.add(addIngredient,previousIngredient);
			// RecipeLinkedList.add returns its input unchanged when the step does not match this
			// recipe.
			bool foundIngredient = add != addIngredient;
			
			//show the valid recipe
			if(previousIngredient != string.Empty){
				if(foundIngredient){
					Utilities.HideChildren(sushiready.transform);	
					Utilities.showChildByName(sushiready.transform,add);				
					return add;
				}
			}
			else{
				// With nothing on the board only rice shows a result, and it keeps looping so the
				// last recipe's result stays visible, then returns empty.
				if(addIngredient == "rice"){
					Utilities.HideChildren(sushiready.transform);	
					Utilities.showChildByName(sushiready.transform,add);
				}
			}
		} 

		return string.Empty;
	}
	
	private GameObject sushiready{
		get{return GameObject.Find("sushiReady");}	
	}
	
	[HideInInspector]
	protected Dictionary<string,RecipeLinkedList> recipes{
		get{
			
			// Built once on first access; duplicate keys would make Add throw, so each recipe name
			// must stay unique.
			if(_recipes == null){
				_recipes = new Dictionary<string,RecipeLinkedList>();
				
				//newer style manual
				_recipes.Add(TAMAGO,new RecipeLinkedList(this.tamago));
				_recipes.Add(IKA,new RecipeLinkedList(this.ika));
				_recipes.Add(MAGURO,new RecipeLinkedList(this.maguro));
				_recipes.Add(AMAEBI,new RecipeLinkedList(this.amaEbi));
				_recipes.Add(AJI,new RecipeLinkedList(this.aji));
				_recipes.Add(SALMON,new RecipeLinkedList(this.salmon));
				_recipes.Add(EBI,new RecipeLinkedList(this.ebi));
				_recipes.Add(SAYORI,new RecipeLinkedList(this.sayori));
				_recipes.Add(TAI,new RecipeLinkedList(this.tai));
				
			}
			return _recipes;
		
		}
	}
	
	
	void OnTriggerStay2D(Collider2D other){		
		PickupController pickupController = GameObject.Find("pickup_container").GetComponent<PickupController>();
		string heldIngredient = Utilities.isChildVisibleReturnNameByFirstFound(pickupController.gameObject.transform);
		string visible_child_before = Utilities.isChildVisibleReturnNameByFirstFound(sushiready.transform);
		
		//visual debugging
		debugTriggerOther = pickupController.gameObject;
		debugTriggerOtherName = heldIngredient;
		
		
		//ignore design sushi
		Stack<string> stack = new Stack<string>(designSushiExceptionArray);
		while(stack.Count > 0){
			string design = stack.Pop();
			if(design == heldIngredient){
				return;
			}
		}
		
		////show valid ingredient when touching another ingredient
		itemRender = heldIngredient;
		
		string visible_child_after = Utilities.isChildVisibleReturnNameByFirstFound(sushiready.transform);

		// The pickup container resets only when the board's visible child actually changed.
		if(visible_child_after != visible_child_before){
			pickupController.readyPickupContainer();
		}
	}
}
