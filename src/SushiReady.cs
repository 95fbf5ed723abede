using UnityEngine;

public class SushiReady : MonoBehaviour {
	private static bool DEBUG {
		get { return true; }
	}
	
	//for dragging around
	private Vector3 _drag;
	//for saving the position in designate view
	private Vector3 _designLocation;
	
	//anything the user type activates this bool to view the sushi ready and delete it.
	public bool delete = false;
	
	//the name of the food
	public string foodname = string.Empty;
	
	//uid for checking which user the food is for
	public int uid; //user id serves the food.
	
	/// <summary>
	/// Saves the start point so the dish snaps back after every drop.
	/// </summary>
	void OnMouseDown(){
		_designLocation = this.transform.position;
		
		foodname = FoodReady(this.transform);
	}
	
	void OnMouseDrag(){
		_drag = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		_drag.z = 0;
		this.transform.position = _drag;
	}
	
	void OnMouseUp(){
		
		//check if correct ingredients are added together
		bool serve = false;
		// uid 0 means no customer is assigned, so nothing is served.
		if(uid != 0) {
			//compare children of customers and this sushiReady
			Transform[] transforms = Utilities.GetChildTransformList(GameObject.Find("Customers").transform);	
			for (int i =0; i < transforms.Length; i++){
				CustomerBehavior otherScript = transforms[i].GetComponent<CustomerBehavior>();
				if(DEBUG){
					print("otherScript.id: "+otherScript.id+" uid: "+uid+" foodname"+foodname+" otherScript.food_desired: "+otherScript.food_desired);
				}
				if(otherScript.id == uid) {
					otherScript.FoodReceived(foodname);
					// Every customer matching uid receives the food; serve reflects the last
					// match.
					serve = (foodname == otherScript.food_desired);
				}
			}
		}
		
		if(DEBUG){
			print("serve: "+serve);
			print("delete: "+delete);
			print("foodname: "+foodname);
		}

		//check if the throw away box was collided with
		PriceListToolBox instance = Singleton<PriceListToolBox>.Instance;
		// An empty or unpriced dish is cleared without a charge.
		if(delete == true && instance.foodDictionay.ContainsKey(foodname)){
			TrashCan otherScript = GameObject.Find("spritesheet_trash").GetComponent<TrashCan>();		
			otherScript.processThrowAway(instance.foodDictionay[foodname]);
		}
		
		//money used for throw away
		if(serve || delete)
			ClearSushiReady();
		
		//reset position
		this.transform.position = _designLocation;
	}
	
	/// <summary>
	/// Empties itemRender so the next ingredient is validated from scratch.
	/// </summary>
	public void ClearSushiReady(){
		Utilities.HideChildren(GameObject.Find("sushiReady").transform);
		Sushi sushiScript = GameObject.Find("spritesheet_chopping_board").GetComponent<Sushi>();
		sushiScript.itemRender = string.Empty;
	}
	
	string FoodReady(Transform transform){
		Transform[] children = Utilities.GetChildTransformList(transform);
		
		for (int i =0; i < children.Length; i++){
			// Returns the first child with an enabled renderer; every child needs a renderer.
			if(children[i].gameObject.renderer.enabled == true){
				return children[i].gameObject.name;
			}
		}
		
		return string.Empty;
	}
}
