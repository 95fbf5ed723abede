/*
 * In Awake, copies the parent ItemDisplay's sprite onto this object's SpriteRenderer, but only
 * when a sprite is set.
 */
using UnityEngine;

public class StoreItemBackground : MonoBehaviour
{
	
	void Awake()
	{
		ItemDisplay itemDisplay = transform.parent.gameObject.GetComponent<ItemDisplay>();
		if (itemDisplay.sprite)
		{
			SpriteRenderer storeItemBackgroundRendered = gameObject.GetComponent<SpriteRenderer>();
			storeItemBackgroundRendered.sprite = itemDisplay.sprite;
		}
	}
}
