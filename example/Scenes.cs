using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: builds each scene's objects, components and inspector values as Unity would load
/// them from the scene files.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The tables go by fish index n: fishNames[n] costs storePrices[n] and shows fish[n], which
	/// must be store_nigiri_n.
	/// </summary>
	public static readonly string[] fishNames = { "tamago", "ika", "maguro", "amaEbi", "aji", "salmon", "ebi", "sayori", "tai" };
	public static readonly int[] storePrices = { 1000, 1200, 1500, 1100, 1800, 2000, 2200, 2500, 3000 };
	public static readonly string[] platters = { "g20725_1", "g20725_4" };
	public static readonly Vector3[] seats = { new Vector3(-2f, 2f, 0f), new Vector3(0f, 2f, 0f), new Vector3(2f, 2f, 0f) };
	
	// store_nigiri_0 to store_nigiri_8, the fish of the nine recipes
	public static readonly Sprite[] fish = Resources.LoadAll<Sprite>("Textures/ingredients1");
	
	public static void Register()
	{
		Engine.scenes["menu"] = Menu;
		Engine.scenes["kitchen"] = Kitchen;
		Engine.scenes["shop"] = Shop;
	}
	
	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent.transform; }
		// Set after parenting, so x and y are relative to the parent. Z is always 0.
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}
	
	// an object drawn with a sprite of its own name; a collider when it takes clicks or overlaps
	static GameObject Art(string name, GameObject parent, float x, float y, bool collider = false, bool visible = true)
	{
		GameObject go = Make(name, parent, x, y);
		SpriteRenderer spriteRenderer = go.AddComponent<SpriteRenderer>();
		spriteRenderer.sprite = new Sprite { name = name };
		spriteRenderer.enabled = visible;
		// Player.Frame checks overlaps only between objects with a Collider2D.
		if (collider) { go.AddComponent<Collider2D>(); }
		return go;
	}
	
	static GameObject Label(string name, GameObject parent, float x, float y, string text = "")
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<GUIText>().text = text;
		return go;
	}
	
	static GameObject MakeButton(string name, GameObject parent, float x, float y, string level)
	{
		GameObject go = Art(name, parent, x, y, true);
		Button button = go.AddComponent<Button>();
		button.defaultSprite = new Sprite { name = name };
		button.clickedSprite = new Sprite { name = name + "_clicked" };
		button.applicationLoadLevel = level;
		return go;
	}
	
	static void Money()
	{
		Label("money", Make("moneyComponent", null, -4f, 4.5f), 0f, 0f).AddComponent<MoneyTextComponent>();
	}
	
	static void Menu()
	{
		MakeButton("new_game", null, 0f, 1f, "kitchen").AddComponent<NewGame>();
		MakeButton("continue", null, 0f, -1f, "kitchen");
		Art("more_games", null, 0f, -3f, true).AddComponent<MoreGames>();
	}
	
	static void Kitchen()
	{
		GameObject gui = Make("gui");
		string[] designed = { "rice", platters[0], platters[1] };
		// Slots 0 to 8 start empty and are filled from the saved ingredients. Slots 9 to 11 always
		// show rice and the two platters. At 0.8 apart from -4.4, slot 11 sits at 4.4.
		for (int i = 0; i < 12; i++)
		{
			GameObject slot = Make(i < 9 ? "ingredient" + i : designed[i - 9], gui, -4.4f + i * 0.8f, -4f);
			slot.AddComponent<SpriteRenderer>();
			slot.AddComponent<Collider2D>();
			IngredientsInteraction ingredient = slot.AddComponent<IngredientsInteraction>();
			if (i >= 9) { ingredient.designerSetSprite = new Sprite { name = designed[i - 9] }; }
		}
		Money();
		
		// the end panel: active, not drawn until the day ends
		GameObject panel = Art("g19354", null, 0f, 4.547306f, false, false);
		Label("profit", panel, 0f, 0.5f).AddComponent<ProfitUpdate>();
		Label("expenditure", panel, 0f, 0f).AddComponent<ExpenditureUpdate>();
		MakeButton("next_day", panel, 0f, -1f, "shop").AddComponent<ClearLevelData>();
		
		GameObject dialog = Art("dialog", null, 0f, 0f);
		dialog.AddComponent<DialogInitialPlay>();
		Art("shop", dialog, 0f, -0.5f, true).AddComponent<ShopButton>();
		
		GameObject blinds = Art("blinds", null, 0f, 7.47f);
		blinds.AddComponent<Blinds>();
		FadeIn fadeIn = Art("title", null, 0f, 4f).AddComponent<FadeIn>();
		fadeIn.functionCall = "startProcess";
		fadeIn.nextGameObject = blinds;
		Make("ads").AddComponent<FirstTime>();
		
		// At rest it is more than 0.5 from every other collider, so it overlaps nothing until
		// dragged.
		GameObject pickup = Make("pickup_container", null, 4.01f, 0f);
		pickup.AddComponent<Collider2D>();
		pickup.AddComponent<PickupController>();
		foreach (string name in new[] { "rice" }.Concat(fish.Select(f => f.name)).Concat(platters))
		{
			Art(name, pickup, 0f, 0f).AddComponent<pickupComponent>();
		}
		
		Sushi sushi = Art("spritesheet_chopping_board", null, 0f, -2f, true).AddComponent<Sushi>();
		sushi.designSushiException = platters.Select(p => new Sprite { name = p }).ToArray();
		// Recipe n runs rice, complete_0_1, fish[n], complete_n. For n = 3, rice then
		// store_nigiri_3 build complete_3. complete_0_1 is the rice step every recipe shares.
		Sprite[][] recipes = Enumerable.Range(0, 9).Select(n => new[] { new Sprite { name = "rice" }, new Sprite { name = "complete_0_1" }, fish[n], new Sprite { name = "complete_" + n } }).ToArray();
		sushi.tamago = recipes[0]; sushi.ika = recipes[1]; sushi.maguro = recipes[2];
		sushi.amaEbi = recipes[3]; sushi.aji = recipes[4]; sushi.salmon = recipes[5];
		sushi.ebi = recipes[6]; sushi.sayori = recipes[7]; sushi.tai = recipes[8];
		
		// It is 2 right of the board and 1.5 left of the trash, so at rest it overlaps neither.
		GameObject sushiReady = Make("sushiReady", null, 2f, -2f);
		sushiReady.AddComponent<Collider2D>();
		sushiReady.AddComponent<SushiReady>();
		foreach (string dish in Dishes(false))
		{
			Art(dish, sushiReady, 0f, 0f).AddComponent<SushiItem>();
		}
		
		GameObject trash = Art("spritesheet_trash", null, 3.5f, -2f, true);
		GameObject cost = Label("cost", trash, 0f, 0.6f, "-¥");
		cost.AddComponent<InspectorPosition>();
		cost.AddComponent<ThrowAwayCost>();
		trash.AddComponent<TrashCan>();
		
		GameObject customers = Make("Customers");
		for (int id = 1; id <= seats.Length; id++)
		{
			GameObject customer = Make("customer" + id, customers, seats[id - 1].x, seats[id - 1].y);
			customer.AddComponent<Collider2D>();
			customer.AddComponent<CustomerBehavior>().id = id;
			Art("image", customer, 0f, 0f).AddComponent<CustomerImage>().isVisible = true;
			GameObject brain = Art("brain", customer, 0f, 1f);
			brain.AddComponent<BrainController>();
			// Skip(1) drops the shared rice step, leaving the nine dishes and two platters a
			// customer can want.
			foreach (string dish in Dishes(true).Skip(1))
			{
				GameObject desire = Art(dish, brain, 0f, 0f);
				desire.AddComponent<Desires>();
				if (dish == "complete_0")
				{
					desire.AddComponent<TypeController>();
					foreach (string spelling in new[] { "tamago", "Tamagoo", "TAMAGOOO" }) { Art(spelling, desire, 0f, 0f); }
				}
			}
			GameObject food = Make("food", Make("plate", customer, 0f, -0.6f));
			foreach (string dish in Dishes(true).Skip(1)) { Art(dish, food, 0f, 0f, false, false); }
			GameObject sales = Make("sales", customer, 0f, 0.8f);
			Label("cost", sales, 0f, 0f);
			Label("tips", sales, 0f, -0.2f);
			sales.AddComponent<Payment>();
		}
	}
	
	// the board's steps and dishes, with the platters
	static IEnumerable<string> Dishes(bool withPlatters)
	{
		// complete_0_1 must stay first, since callers Skip(1) to drop it.
		IEnumerable<string> dishes = new[] { "complete_0_1" }.Concat(Enumerable.Range(0, 9).Select(n => "complete_" + n));
		return withPlatters ? dishes.Concat(platters) : dishes;
	}
	
	static void Shop()
	{
		Money();
		Label("expenditure", null, -4f, 4f).AddComponent<ExpenditureUpdate>();
		GameObject scroller = Art("scroller", null, 0f, 0f, true);
		scroller.AddComponent<ScrollerComponent>();
		GameObject store = Make("store", scroller, 0f, 2f);
		for (int n = 0; n < 9; n++)
		{
			GameObject item = Art(fishNames[n], store, 0f, 0f, true);
			ItemDisplay display = item.AddComponent<ItemDisplay>();
			display.price = storePrices[n];
			display.sprite = fish[n];
			display.description = fishNames[n] + " nigiri on rice";
			GameObject background = Make("background", item);
			background.AddComponent<SpriteRenderer>();
			background.AddComponent<StoreItemBackground>();
			// The labels are roots, not children, and follow their target item's position.
			Label("price_" + fishNames[n], null, 0f, 0f).AddComponent<ItemPrice>().target = item.transform;
			Label("description_" + fishNames[n], null, 0f, 0f).AddComponent<ItemDescription>().target = item.transform;
			Label("name_" + fishNames[n], null, 0f, 0f, "Item Name").AddComponent<test>().target = item.transform;
		}
		// Added last, once all nine items exist. It shows three of them at a time.
		store.AddComponent<StoreShortList>();
		MakeButton("kitchen_button", null, 3f, -4f, "kitchen");
	}
}

/// <summary>
/// The host's part: runs frames of 0.1 s and sends what a player's hand causes: presses, drags and
/// releases on the object under the pointer, and the trigger messages of colliders that come to overlap
/// or part (colliders overlap when their objects are less than half a unit apart on both axes).
/// </summary>
public static class Player
{
	/// <summary>
	/// Set by Press. DragTo or Release before any Press throws.
	/// </summary>
	static GameObject pressed;
	/// <summary>
	/// Tuples compare by value, so a pair matches across frames only while its colliders come in
	/// the same order.
	/// </summary>
	static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
	
	public static void Frame()
	{
		Engine.Frame(0.1f);
		Collider2D[] colliders = Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().ToArray();
		HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
		for (int i = 0; i < colliders.Length; i++)
		{
			for (int j = i + 1; j < colliders.Length; j++)
			{
				Vector3 apart = colliders[i].transform.position - colliders[j].transform.position;
				// The gap must be under 0.5 on both x and y, and z is ignored, so objects exactly
				// 0.5 apart do not overlap.
				if (Math.Abs(apart.x) < 0.5f && Math.Abs(apart.y) < 0.5f) { now.Add(Tuple.Create(colliders[i], colliders[j])); }
			}
		}
		// A new pair gets Enter and then Stay in the same frame.
		foreach (Tuple<Collider2D, Collider2D> pair in now.Except(touching)) { Trigger(pair, "OnTriggerEnter2D"); }
		foreach (Tuple<Collider2D, Collider2D> pair in now) { Trigger(pair, "OnTriggerStay2D"); }
		// A destroyed collider tests false, so a pair holding one gets no Exit.
		foreach (Tuple<Collider2D, Collider2D> pair in touching.Except(now)) { if (pair.Item1 && pair.Item2) { Trigger(pair, "OnTriggerExit2D"); } }
		touching = now;
	}
	
	static void Trigger(Tuple<Collider2D, Collider2D> pair, string message)
	{
		pair.Item1.gameObject.SendMessage(message, pair.Item2);
		pair.Item2.gameObject.SendMessage(message, pair.Item1);
	}
	
	public static void Frames(float seconds)
	{
		// Rounded to whole 0.1 s frames: 1 s is 10 and 29.9 s is 299, while 0.25 s rounds to even,
		// giving 2.
		for (int i = 0; i < Math.Round(seconds * 10); i++) { Frame(); }
	}
	
	public static void Press(GameObject go)
	{
		pressed = go;
		Input.mousePosition = go.transform.position;
		go.SendMessage("OnMouseDown");
		Frame();
	}
	
	public static void DragTo(Vector3 position)
	{
		Input.mousePosition = position;
		pressed.SendMessage("OnMouseDrag");
		Frame();
	}
	
	public static void Release()
	{
		pressed.SendMessage("OnMouseUp");
		Frame();
	}
	
	public static void Click(GameObject go)
	{
		Press(go);
		Release();
	}
	
	// press go, carry what it picks up over target, and let go
	public static void DragOnto(GameObject go, GameObject target)
	{
		Press(go);
		// The carried object overlaps the target during this frame, so trigger messages arrive
		// before the release.
		DragTo(target.transform.position);
		Release();
	}
}
