using UnityEngine;

//randomize the way the user asks for food. 
//Ex: maguro, Magooro, MAGUROOOOOO
public class TypeController : MonoBehaviour {
	
	//the type of spelling to use
	public int typeID = 0;
	
	// Use this for initialization
	void Start () {
		Transform[] transforms = Utilities.GetChildTransformList(transform);	
		
		// Rounding a float range makes the first and last child half as likely as the rest; with 3
		// children the odds are 1/4, 1/2, 1/4.
		typeID = Mathf.RoundToInt( Random.Range(0f,transforms.Length-1f));
		showType(transforms);
	}
	
	
	private void showType(Transform[] childrend){	
		for(int i=0;i<childrend.Length;i++){
			childrend[i].gameObject.renderer.enabled = typeID == i ? true : false;
		}
	}
}
