using UnityEngine;

// the pickup container is a draggable container that allows the player to see exactly
// what they pick up. It holds the user's current ingredient. Could be used in more ways
public class PickupController : MonoBehaviour 
{
	/// <summary>
	/// DEBUG is fixed to true, so only the logging branch in the display setter runs.
	/// </summary>
	private static bool DEBUG { get { return true; } }
	// mroe difficult to pick up aesily
	public bool _manualDrag = false;
	private Vector3 _drag;
	// every child container has its own sprite; to assist the user with visual cues of
	// the real game. Allows the container to display what the pickup container is holding
	[SerializeField]
	protected string _display = string.Empty;
	
	public bool manualDrag
	{
		get { return _manualDrag; }
		// Setting false clears display and calls readyPickupContainer, which hides every child and
		// re-parks the container.
		set
		{
			_manualDrag = value;
			// if that drag is now lose with make another ingredient available
			if (_manualDrag == false)
			{
				// sequenced with _manualDrag
				display = string.Empty;
				
				// additional reset process
				readyPickupContainer();
			}
		}
	}
	
	// the name of the game object child to ready
	public string display
	{
		get { return _display; }
		set
		{
			// display names a child of this container, or is empty to clear it; only that child's
			// renderer is switched here.
			_display = value;
			// cross match the name of game objects
			GameObject go = Utilities.findChildByName(transform, _display);
			// opportunity write a direct error (for developer testing)
			if (DEBUG)
			{
				if (null == go) Debug.Log("Error: item in display pickup: " + value);
			}
			// get the user out alive
			else
			{
				if (null == go)
				{
					Debug.Log("Error: item in display pickup: " + value);
					return;
				}
			}
			// this is where I determine what is rendered or what isn't
			if (null != go) go.renderer.enabled = _display != string.Empty;
			
			// send a reset out if this is null because its a near fail
			if (display == string.Empty) readyPickupContainer();
		}
	}
	
	void Update()
	{
		// Polled every frame, so the container follows the pointer while manualDrag is set, even
		// when the press began on an ingredient's collider.
		OnMouseDrag();
	}
	
	// replica of the onMouseDrag that allows the user to drag the container around
	private void OnMouseDrag()
	{
		if (manualDrag)
		{
			_drag = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// A z of -2 matches the resting z set in readyPickupContainer.
			_drag.z = -2;
			transform.position = _drag; // if the code reaches this part we know it exits
		}
	}
	
	// this is reponsible for keeping things in place and readying the pickup container again
	// for another pickup assignment.
	public void readyPickupContainer()
	{
		Transform[] list = Utilities.GetChildTransformList(transform);
		if (list == null)
		{
			print("Error: readyPickupContainer");
			return;
		}
		
		for (int c = 0; c < list.Length; c++)
		{
			// Every child must carry a renderer.
			list[c].gameObject.renderer.enabled = false;
		}
		
		// most asthetically pleasing resting position (with the recipe)
		transform.position = new Vector3(4.01f, 0, -2f);
		// Writes the field rather than the property, because the manualDrag setter calls back into
		// this method.
		_manualDrag = false;
	}
}
