/*
 * Follows its target through FollowTarget and shows the target ItemDisplay's description as text.
 */
using UnityEngine;

public class ItemDescription : FollowTarget
{
	void Start()
	{
		// noticable inheritance
		base.Start();

		ItemDisplay itemDisplay = target.GetComponent<ItemDisplay>(); 
		gameObject.guiText.text = string.Empty + itemDisplay.description;
	}
	
	void Update()
	{
		base.Update();
	}
}
