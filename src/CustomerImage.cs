/*
 * On Awake, sets this object's renderer visibility from isVisible, which is hidden by default.
 */
using UnityEngine;

public class CustomerImage : MonoBehaviour {
	public bool isVisible = false;

	void Awake()
	{
		this.renderer.enabled = isVisible;
	}

	
}
