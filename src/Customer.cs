/*
 * On Awake, records the placed position as the seat and moves the customer offscreen to x -4,
 * keeping the seat's y and z.
 */
using UnityEngine;

public class Customer : MonoBehaviour {

	public float _fullLength;

	private Vector3 _seatPosition = Vector3.zero;
	private Vector3 _offScreen = new Vector3(-4.00f, 0f, 0f);

	protected float fullVariesMax = 5.00f;
	protected float fullVariesMin = 2.50f;
	protected float fullDefault = 1.00f;


	/// <summary>
	/// Caches the first non-zero position. Reading it in Awake before the move is what stores the
	/// placed position rather than the offscreen one.
	/// </summary>
	protected Vector3 seatPosition { 
		get { 
			if (_seatPosition == Vector3.zero) {_seatPosition = transform.position; }
			return _seatPosition; 
		}
	}

	protected Vector3 offScreen
	{
		get
		{ 
			_offScreen.y = seatPosition.y;
			_offScreen.z = seatPosition.z;
			return _offScreen;
		}
	}

	/// <summary>
	/// A _fullLength of 0 means a new random value between 2.5 and 5 on each read.
	/// </summary>
	protected float fullLength { get {
			return (_fullLength==0) ? Random.Range(fullVariesMin, fullVariesMax) : _fullLength;			
		}
	}
	
	void Awake()
	{
		if (seatPosition == Vector3.zero)
		{
			//in theory this will never happen!
			print("Impossible Error Received! seatPosition is null or is zero! (LOL! zero?! Center of the screen?)");
		} 
		
		transform.position = offScreen;
	}
}
