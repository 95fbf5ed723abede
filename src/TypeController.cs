using UnityEngine;

//randomize the way the user asks for food. 
//Ex: maguro, Magooro, MAGUROOOOOO
public class TypeController : MonoBehaviour {
	
	//the type of spelling to use
	public int typeID = 0;
	
	// Use this for initialization
	void Start () {
		Transform[] transforms = Utilities.GetChildTransformList(transform);	
		
		// Each child is equally likely.
		typeID = Random.Range(0,transforms.Length);
		showType(transforms);
	}
	
	
	private void showType(Transform[] children){	
		for(int i=0;i<children.Length;i++){
			children[i].gameObject.renderer.enabled = typeID == i;
		}
	}
}
