using UnityEngine;

//controller for a component used by pickupController. Turns off all renders at start, unless specified
public class pickupComponent : MonoBehaviour {
	
	public bool isVisible = false;
	//at runtime turn off all the renderers
	void Awake(){
		this.renderer.enabled = isVisible;
	}
}
