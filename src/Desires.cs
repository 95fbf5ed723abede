/*
 * Shows or hides this object's renderer once, in Awake, from isVisible.
 */
using UnityEngine;

public class Desires : MonoBehaviour
{
	public bool isVisible;
	
	void Awake()
	{
		renderer.enabled = isVisible;
	}
}
