using UnityEngine;

// honestly I just wanted to farm this out to belong to the parent game object as much
// as possible?
public class ScrollerComponent : MonoBehaviour
{
	[SerializeField]
	protected Vector3 mouseDown;
	
	void Start()
	{
	}

	void Update()
	{

	}
	
	void OnMouseDrag()
	{
		print("OnMouseDrag");
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Only the vertical difference is kept, so the store scrolls up and down only.
		Vector3 result = mouseDown - mousePos;	// always a great whirling secret is the # order in math
		result.x = 0;
		result.z = 0;
		// This object must have a child named "store".
		GameObject storePageGO = Utilities.findChildByName(transform, "store");
		storePageGO.transform.position = storePageGO.transform.position - result;
		// the next drag moves on from here
		mouseDown = mousePos;
	}
	
	void OnMouseUp()
	{
	}
	
	void OnMouseDown()
	{
		print("OnMouseDown");
		// Anchor point for the drag difference, taken in world space.
		mouseDown = Camera.main.ScreenToWorldPoint(Input.mousePosition); 
	}
}
