using UnityEngine;

 //testing if can make customer change foods clicking on them
public class test : FollowTarget {
	
	
	
	 // Use this for initialization
	void Start () {
		base.Start();
		// Only the default "Item Name" label is replaced with the target's name.
		if("Item Name" == gameObject.guiText.text){
			gameObject.guiText.text = target.name;
		}
	}
	
	 // Update is called once per frame
	void Update () {
		base.Update();
	}
}
