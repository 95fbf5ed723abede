using UnityEngine;

public class ShopButton : MonoBehaviour
{
	
	/// <summary>
	/// Needs a collider to receive the press; loads the scene named "shop".
	/// </summary>
	void OnMouseDown()
	{
		// level for first time user
		Application.LoadLevel("shop");
	}
}
