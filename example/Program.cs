using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start: plays one day as the host would and prints what the game shows.
/// </summary>
public static class Program
{
	static void Say(string line)
	{
		Console.WriteLine(line);
	}
	
	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}
	
	public static string Text(string name)
	{
		// Find gives null for a missing or inactive object, and this line then throws.
		return Find(name).guiText.text;
	}
	
	public static string Shown(string name)
	{
		return Utilities.isChildVisibleReturnNameByFirstFound(Find(name).transform);
	}
	
	// the kitchen slot showing that ingredient
	public static GameObject Slot(string ingredient)
	{
		// Empty slots have no sprite, so the null check comes first. First throws when no slot
		// shows the ingredient.
		return Object.FindObjectsOfType(typeof(IngredientsInteraction)).Cast<Component>()
			.First(slot => slot.GetComponent<SpriteRenderer>().sprite != null && slot.GetComponent<SpriteRenderer>().sprite.name == ingredient).gameObject;
	}
	
	// the shop's shown items, top first
	public static GameObject[] ShownItems()
	{
		return Utilities.GetChildTransformList(Find("store").transform).Where(t => t.gameObject.activeSelf)
			.OrderByDescending(t => t.localPosition.y).Select(t => t.gameObject).ToArray();
	}
	
	static void SayStore()
	{
		// Ten frames, so the items have moved into place before their positions are read.
		Player.Frames(1f);
		foreach (GameObject item in ShownItems())
		{
			Say("  shown: " + item.name + " at y " + item.transform.position.y + ": " + Text("price_" + item.name) + ", \"" + Text("description_" + item.name) + "\", name label " + Text("name_" + item.name));
		}
	}
	
	// frames until a customer sits at its seat with an order
	public static CustomerBehavior Seated()
	{
		CustomerBehavior customer = null;
		// Never returns if no customer reaches its seat wanting a dish. Ids start at 1.
		while (customer == null)
		{
			Player.Frame();
			customer = Object.FindObjectsOfType(typeof(CustomerBehavior)).Cast<CustomerBehavior>()
				.FirstOrDefault(c => c.transform.position == Scenes.seats[c.id - 1] && c.brain.hasDesire());
		}
		return customer;
	}
	
	// rice, then the fish, onto the board
	public static void Build(string fish)
	{
		// Rice must go first: the board takes only a recipe's next step.
		foreach (string ingredient in new[] { "rice", fish })
		{
			Player.DragOnto(Slot(ingredient), Find("spritesheet_chopping_board"));
			Say("  " + ingredient + " onto the board: it shows " + Shown("sushiReady"));
		}
	}
	
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("menu");
		// One frame lets the loaded scene's scripts run before anything is read.
		Player.Frame();
		
		Say("menu: new game");
		Player.Click(Find("new_game"));
		Say("  level " + Application.loadedLevelName + ", money " + Text("money") + ", saved slots " + PersistantDataToolBox.Ingredients()[PersistantDataToolBox.DATA].ToString());
		
		Say("kitchen: first-play dialog " + (Find("dialog") ? "shown" : "hidden") + ", gui " + (Find("gui") ? "shown" : "hidden"));
		Player.Click(Find("shop"));
		
		Say(Application.loadedLevelName + ": money " + Text("money"));
		SayStore();
		for (int i = 0; i < 2; i++)
		{
			// Read again each time, because a bought item is hidden and the next one takes its
			// place.
			GameObject item = ShownItems()[0];
			Player.Click(item);
			Say("  bought " + item.name + ": money " + Text("money") + ", expenditure " + Text("expenditure"));
			SayStore();
		}
		GameObject scroller = Find("scroller");
		Player.Press(scroller);
		// Only the vertical part of a drag moves the store, so +1 takes it from y 2 to 3.
		Player.DragTo(scroller.transform.position + new Vector3(0f, 1f, 0f));
		Player.Release();
		GameObject top = ShownItems()[0];
		Say("  scrolled up by 1: store at y " + Find("store").transform.position.y + ", " + top.name + " at y " + top.transform.position.y + ", its price label at y " + Find("price_" + top.name).transform.position.y);
		Player.Click(Find("kitchen_button"));
		
		Say(Application.loadedLevelName + ": slots " + string.Join(", ", Enumerable.Range(0, 9).Select(i => Find("ingredient" + i).GetComponent<SpriteRenderer>().sprite).Select(s => s ? s.name : "empty"))
			+ "; first-play dialog " + (Find("dialog") ? "shown" : "hidden"));
		CustomerBehavior customer = Seated();
		string order = Utilities.isChildVisibleReturnNameByFirstFound(customer.brain.transform);
		Say("  " + customer.name + " is seated, hunger " + customer.hungerLevel + ", orders " + order);
		if (Scenes.platters.Contains(order))
		{
			Player.DragOnto(Slot(order), customer.gameObject);
			Say("  platter " + order + " handed over");
		}
		else
		{
			// A dish order names its fish: "complete_3" becomes "store_nigiri_3".
			Build(order.Replace("complete", "store_nigiri"));
			Player.DragOnto(Find("sushiReady"), customer.gameObject);
			Say("  " + order + " served; the board shows \"" + Shown("sushiReady") + "\"");
		}
		Payment pay = customer.pay;
		Say("  money " + Text("money") + ", day profit " + Text("profit") + ", " + customer.name + " shows \"" + pay.cost.text + "\" and \"" + pay.tips.text + "\"");
		Player.Frames(1f);
		Say("  a second later the labels have risen to y " + pay.transform.position.y + " with alpha " + pay.cost.color.a);
		
		// The first slot holds the first fish saved. With none owned its sprite is null and this
		// throws.
		string dish = Find("ingredient0").GetComponent<SpriteRenderer>().sprite.name;
		Build(dish);
		GUIText cost = Find("spritesheet_trash").transform.GetChild(0).GetComponent<GUIText>();
		Player.DragOnto(Find("sushiReady"), Find("spritesheet_trash"));
		Say("  thrown away: money " + Text("money") + ", expenditure " + Text("expenditure") + ", the board shows \"" + Shown("sushiReady") + "\", trash label \"" + cost.text + "\" shown " + cost.enabled + " at y " + cost.transform.position.y);
		Player.Frames(1f);
		Say("  a second later the trash label is at y " + cost.transform.position.y + " with alpha " + cost.color.a);
		
		GameObject blinds = Find("blinds");
		// Waits for the day's end, when gui goes. Half a second more lets the end panel come down.
		while (Find("gui")) { Player.Frame(); }
		Player.Frames(0.5f);
		Say("end of the day: blinds at y " + blinds.transform.position.y + ", end panel at y " + Find("g19354").transform.position.y + ", day profit " + Text("profit") + ", ad requests " + AdmobAd.Instance().interstitialRequests);
	}
}
