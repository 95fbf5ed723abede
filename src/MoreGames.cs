using UnityEngine;
/// <summary>
/// Opens the Android store search page when a click is released over this object.
/// </summary>
public class MoreGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseUp() {
		Application.OpenURL("market://search?q=pub:Example Studio");
	}
}
