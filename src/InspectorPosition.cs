using UnityEngine;

// Useful then you have an active animation in the scrolling index and lost the initial
// value from being overwritten.
public class InspectorPosition : MonoBehaviour
{
	[SerializeField]
	protected Vector3 _position;
	[SerializeField]
	protected Vector3 _localPosition;
	
	/// <summary>
	/// Returns the values captured in Start.
	/// </summary>
	public Vector3 position { get { return _position; } }
	public Vector3 localPosition { get { return _localPosition; } }
	
	/// <summary>
	/// Captured once in Start; a reset called before Start applies the serialized inspector values
	/// instead.
	/// </summary>
	void Start()
	{
		// stores the values of the game object
		_position = transform.position;		
		_localPosition = transform.localPosition;
	}

	// declare function and be called by whatever this is attached too.
	public void resetLocalPosition()
	{
		transform.localPosition = localPosition;
	}
	
	public void resetPosition()
	{
		transform.position = position;
	}
}
