/*
 * Follows its target and shows the target ItemDisplay's price as text, after a yen sign.
 */
using UnityEngine;

public class ItemPrice : FollowTarget
{
	void Start()
	{
		// noticable inheritance
		base.Start();

		ItemDisplay itemDisplay = target.GetComponent<ItemDisplay>(); 
		gameObject.guiText.text = "¥" + itemDisplay.price;
	}
	
	void Update()
	{
		base.Update();
	}
}
