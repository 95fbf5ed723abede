using System.Linq;
using UnityEngine;

public class StorePage : MonoBehaviour 
{
	[SerializeField]
	protected float padding;
	[SerializeField]
	protected Vector3 scaleUsed = Vector3.zero; // default
	[SerializeField]
	protected Vector3 setChildScale = Vector3.zero; // default
	
	// initialize
	protected void Start()
	{
		// animate objects subsequently
		float offset = 0f;
		ItemDisplay[] sortedchildren = orderByPrice();
		// Without setChildScale, the step uses unit height (Vector3.up, y = 1).
		scaleUsed = (setChildScale != Vector3.zero)?setChildScale:Vector3.up;

		for (int c = 0; c < sortedchildren.Length; c++)
		{
			// exclude game objects that are disabled
			if (sortedchildren[c].gameObject.activeSelf)
			{
				sortedchildren[c].transform.localPosition = new Vector3(0, offset, 0);
				sortedchildren[c].animateStart();
				// Each active item sits 1.5 heights plus padding below the previous one. For
				// example, height 1 and padding 0.2 give 0, -1.7, -3.4.
				offset -= (scaleUsed.y + (scaleUsed.y * 0.5f));   
				offset -= padding;   
			}
		}
	}

	// the children will be laid out in hte order theyre
	protected ItemDisplay[] orderByPrice()
	{
		Transform[] children = Utilities.GetChildTransformList(transform);
		ItemDisplay[] items = new ItemDisplay[children.Length];
		for (int c = 0; c < children.Length; c++)
		{
			items[c] = children[c].GetComponent<ItemDisplay>();
		}
		// highscore and vinq style lambda drain... (coding heart, coding soul)
		return items.OrderBy(go=>go.price).ToArray();
	}
}
