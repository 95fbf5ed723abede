using UnityEngine;

/// <summary>
/// Defines no behaviour; Start and Update run but do nothing.
/// </summary>
public class Appsplash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
