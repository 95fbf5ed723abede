using UnityEngine;

public class SushiItem : MonoBehaviour {
	public bool isVisible = false;
	//at runtime turn off all the renderers
	void Awake(){
		this.renderer.enabled = isVisible;
	}
}
