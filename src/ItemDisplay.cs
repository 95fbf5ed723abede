using UnityEngine;

// used to display the store's shoppable items
public class ItemDisplay : MonoBehaviour
{
	[SerializeField]
	public int price;
	[SerializeField]
	public Sprite sprite;
	[SerializeField]
	public string description;

	void OnMouseUp()
	{
		// if affordable
		if (PersistantDataToolBox.money >= price)
		{
			// make the purchase
			PersistantDataToolBox.money = price * -1;
			
			// this does not make a check that somehow surpassed the store's enable inspector
			PersistantDataToolBox.Ingredients(sprite.name);
			
			// Fades the bought item out, but the object stays active.
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0.5f));
			
			// send store a nudge its time to check again
			StoreShortList storeShortListScript = transform.parent.GetComponent<StoreShortList>();
			// The parent must carry StoreShortList; initialize re-checks the store after each
			// purchase.
			storeShortListScript.initialize();
		}
	}
	
	public void animateStart()
	{
		// Alpha is forced to 1 instantly and then faded in from 0 over one second.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0f));
		// The item rises 0.4 units into its current position over the same second.
		iTween.FadeFrom(gameObject, iTween.Hash("alpha", 0f, "time", 1f));
		
		// animate into position
		iTween.MoveFrom(gameObject, new Vector3(transform.position.x, transform.position.y - 0.4f, transform.position.z), 1f);
	}
}
