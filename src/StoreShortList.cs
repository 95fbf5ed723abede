/*
 * Hides store entries for ingredients already recorded in persistent data, then caps how many of
 * the remaining entries stay shown. initialize filters before limiting, so owned items never count
 * toward itemLimit, and it runs the base page setup last.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class StoreShortList : StorePage {
	[SerializeField]
	protected int itemLimit = 3;
	
	private bool DEBUG {
		get { return true;}
	}
	// Use this for initialization
	protected void Start () {
		initialize();
	}
	
	public void initialize(){
		UpdateItems();
		LimitStoreDisplay();
		base.Start();
	}
		
	protected void UpdateItems(){
		List<string> activeItems = activeDesiresByName();
		DisableGameObjects(activeItems);
	}
		
	/// <summary>
	/// Children whose ItemDisplay sprite name matches an active name get their renderer disabled,
	/// and the second pass deactivates every child whose renderer is off.
	/// </summary>
	protected void DisableGameObjects(List<string> activeItems){
		Transform[] transforms = Utilities.GetChildTransformList(transform);
		
		for(int i = 0; i < activeItems.Count; i++){
			for(int ii = 0; ii < transforms.Length; ii++){
				if(transforms[ii].renderer != null){
					ItemDisplay otherScript = transforms[ii].GetComponent<ItemDisplay>();
					if(otherScript.sprite.name == activeItems[i]){
						otherScript.transform.renderer.enabled = false;
					}
				}
			}
		}
		
		for(int i = 0; i < transforms.Length; i++){
			if(transforms[i].renderer != null){
				transforms[i].gameObject.SetActive(transforms[i].renderer.enabled);
			}
		}
	}
	
	
	//search persistent data
	private static List<string> activeDesiresByName(){	
		List<string> activeItems = new List<string>();
		string outString;
		
		JSONClass ingredientsJSON = PersistantDataToolBox.Ingredients(string.Empty);

		for(int i=0;i<ingredientsJSON[PersistantDataToolBox.DATA].Count;i++){
			outString = ingredientsJSON[PersistantDataToolBox.DATA][i].ToString();
			// Entries arrive as quoted JSON text, so the quotes are stripped, and entries that
			// read null are skipped.
			outString = outString.Replace("\"",string.Empty);
			if(outString != "null"){
				activeItems.Add (outString);
			}
		}
		
		return activeItems;
	}
	
	//only display the first 3 elements
	protected void LimitStoreDisplay(){
		Transform[] transforms = Utilities.GetChildTransformList(transform);
		// j counts only children that are still rendered, so with itemLimit 3 and five shown
		// entries, the fourth and fifth are deactivated.
		int j = 0;//dont jump left when removing based on renderer.enabled
		
		for(int i = 0; i < transforms.Length; i++){
			if(transforms[i].gameObject.renderer != null && transforms[i].gameObject.renderer.enabled){
				if(j >= itemLimit)
					transforms[i].gameObject.SetActive(false);
				++j;
			}
		}
	}
}
