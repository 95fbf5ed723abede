/*
 * Drives the game through its scenes as a player would, then checks what each action leaves
 * behind: labels, sprites, saved values and positions after tweens. Each test starts from Load,
 * which wipes the saved preferences, saves the given ingredients and opens a scene. It then acts
 * through Player presses, drags and timed frames, and reads results back through Program lookups.
 * Tweens advance only with game time, so any assertion about where something ends up comes after
 * Player.Frames has run long enough for those tweens to finish.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing a player does, through the example's scenes as a player plays them.
/// </summary>
public class PlayTests
{
	// a new game with these ingredients owned, in that scene
	internal static void Load(string scene, params string[] owned)
	{
		Scenes.Register();
		// Saving after this wipe and before the load is what lets the kitchen and shop set
		// themselves up from these ingredients, as TheKitchenSetsUpFromTheSave checks.
		PlayerPrefs.DeleteAll();
		foreach (string ingredient in owned) { PersistantDataToolBox.Ingredients(ingredient); }
		Application.LoadLevel(scene);
		// One frame lets the new scene's objects set themselves up before a test touches them.
		Player.Frame();
	}
	
	// a seated customer, made to want that dish
	internal static CustomerBehavior Seated(string desire)
	{
		CustomerBehavior customer = Program.Seated();
		Want(customer, desire);
		return customer;
	}
	
	internal static void Want(CustomerBehavior customer, string desire)
	{
		// Hiding every child first leaves exactly one visible desire, the named one, whatever the
		// customer had chosen.
		Utilities.HideChildren(customer.brain.transform);
		Utilities.showChildByName(customer.brain.transform, desire);
	}
	
	[Fact]
	public void NewGameWipesTheSave()
	{
		Load("menu", "store_nigiri_1");
		// Saved money is changed directly so the click can be seen to reset it to 20000 and to
		// empty all nine ingredient slots.
		PlayerPrefs.SetInt("money", 5);
		Player.Click(Program.Find("new_game"));
		Assert.Equal("20000", Program.Text("money"));
		Assert.Equal(9, PersistantDataToolBox.Ingredients()["data"].Count);
		Assert.True(PersistantDataToolBox.noavailableIngredients());
	}
	
	[Fact]
	public void ButtonsShowTheirSpritesThenLoadTheirLevel()
	{
		Load("menu");
		SpriteRenderer sprite = Program.Find("continue").GetComponent<SpriteRenderer>();
		// A press without a release shows the clicked sprite; the level loads only once the press
		// is released.
		Player.Press(Program.Find("continue"));
		Assert.Equal("continue_clicked", sprite.sprite.name);
		Player.Release();
		Assert.Equal("continue", sprite.sprite.name);
		Assert.Equal("kitchen", Application.loadedLevelName);
		Player.Press(Program.Find("shop"));
		Assert.Equal("shop", Application.loadedLevelName);
	}
	
	[Fact]
	public void MoreGamesOpensTheStoreSearch()
	{
		Load("menu");
		Player.Click(Program.Find("more_games"));
		Assert.Equal("market://search?q=pub:Example Studio", Application.openedURL);
	}
	
	[Fact]
	public void TheWalletKeepsTheDaysProfitAndExpenditureUntilTheNextDay()
	{
		Load("kitchen", "store_nigiri_1");
		// Assigning money adds to the balance rather than replacing it: 20000 + 500 - 200 = 20300,
		// with the gain counted as profit and the loss as expenditure.
		PersistantDataToolBox.money = 500;
		PersistantDataToolBox.money = -200;
		Assert.Equal(20300, PersistantDataToolBox.money);
		// Reloading the kitchen shows all three labels as read back from the save.
		Application.LoadLevel("kitchen");
		Player.Frame();
		Assert.Equal(new[] { "20300", "500", "-200" }, new[] { "money", "profit", "expenditure" }.Select(Program.Text));
		// The next day moves to the shop, zeroes profit and expenditure but keeps the balance, and
		// leaves complete_1, from the one owned ingredient, as the only active desire.
		Player.Click(Program.Find("next_day"));
		Assert.Equal("shop", Application.loadedLevelName);
		Assert.Equal(0, PersistantDataToolBox.currentProfit);
		Assert.Equal(0, PersistantDataToolBox.currentExpenditure);
		Assert.Equal(20300, PersistantDataToolBox.money);
		Assert.Equal(new[] { "complete_1" }, ActiveDesiresToolBox.activeDesiresListByName());
		// the shop has no profit label, the menu no label at all: the wallet still keeps its balance
		PersistantDataToolBox.money = 100;
		Application.LoadLevel("menu");
		Player.Frame();
		// 20300 + 100 - 300 = 20100.
		PersistantDataToolBox.money = -300;
		Assert.Equal(20100, PersistantDataToolBox.money);
	}
	
	[Fact]
	public void TheShopListsThreeItemsByPriceAndAnimatesThemIn()
	{
		Load("shop");
		GameObject[] shown = Program.ShownItems();
		Assert.Equal(new[] { "tamago", "ika", "maguro" }, shown.Select(item => item.name));
		// Before the tween runs, the first item sits at 1.6; after a second the three have reached
		// 2, 0.5 and -1, each 1.5 apart.
		Assert.Equal(1.6f, shown[0].transform.position.y, 3);
		Player.Frames(1f);
		Assert.Equal(new[] { 2f, 0.5f, -1f }, shown.Select(item => item.transform.position.y));
		Assert.Equal(shown[2].transform.position, Program.Find("price_maguro").transform.position);
		Assert.Equal(new[] { "¥1500", "maguro nigiri on rice", "maguro" }, new[] { "price_maguro", "description_maguro", "name_maguro" }.Select(Program.Text));
		// The item's first child shows the ingredient it sells.
		Assert.Equal("store_nigiri_2", shown[2].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
	}
	
	[Fact]
	public void BuyingAnItemPaysForItAndSavesIt()
	{
		Load("shop");
		Player.Click(Program.Find("ika"));
		// Ika costs 1200: 20000 - 1200 = 18800, and it is saved into the first ingredient slot as
		// store_nigiri_1.
		Assert.Equal(18800, PersistantDataToolBox.money);
		Assert.Equal("-1200", Program.Text("expenditure"));
		Assert.Equal("store_nigiri_1", (string)PersistantDataToolBox.Ingredients()["data"][0]);
		// The bought item leaves the list and the next one, amaEbi, takes the third place.
		Assert.Equal(new[] { "tamago", "amaEbi", "maguro" }, Program.ShownItems().Select(item => item.name));
	}
	
	[Fact]
	public void DraggingTheScrollerMovesTheStoreUpAndDown()
	{
		Load("shop");
		// Lets the shop's intro tweens finish before dragging.
		Player.Frames(1f);
		GameObject scroller = Program.Find("scroller");
		Player.Press(scroller);
		// Two drags to the same point move the store only vertically: the 0.7 sideways offset is
		// dropped, the store ends at y 3, and the price labels move with it.
		Player.DragTo(scroller.transform.position + new Vector3(0.7f, 1f, 0f));
		Player.DragTo(scroller.transform.position + new Vector3(0.7f, 1f, 0f));
		Player.Release();
		Assert.Equal(new Vector3(0f, 3f, 0f), Program.Find("store").transform.position);
		Assert.Equal(3f, Program.Find("price_tamago").transform.position.y);
	}
	
	[Fact]
	public void TheKitchenSetsUpFromTheSave()
	{
		// Ad requests are counted before loading, since loading the kitchen asks for one more.
		int ads = AdmobAd.Instance().interstitialRequests;
		Load("kitchen", "store_nigiri_3");
		Assert.Equal("store_nigiri_3", Program.Find("ingredient0").GetComponent<SpriteRenderer>().sprite.name);
		// One owned ingredient fills only the first slot; the others stay empty.
		Assert.Null(Program.Find("ingredient1").GetComponent<SpriteRenderer>().sprite);
		Assert.NotNull(Program.Slot("rice"));
		// With an ingredient owned, the game interface shows and the dialog does not; with none,
		// as the second load checks, the dialog shows instead.
		Assert.True(Program.Find("gui") && !Program.Find("dialog"));
		Assert.Equal(ads + 1, AdmobAd.Instance().interstitialRequests);
		// At the start nothing is held and no dish is being built.
		Assert.Equal(new[] { "", "" }, new[] { "pickup_container", "sushiReady" }.Select(Program.Shown));
		Assert.True(Program.Find("customer1").transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
		Load("kitchen");
		Assert.True(Program.Find("dialog") && !Program.Find("gui"));
	}
	
	[Fact]
	public void PressingASlotPicksItsIngredientUpUntilReleased()
	{
		Load("kitchen", "store_nigiri_3");
		Transform pickup = Program.Find("pickup_container").transform;
		Player.Press(Program.Find("ingredient0"));
		Assert.Equal("store_nigiri_3", Program.Shown("pickup_container"));
		Player.DragTo(new Vector3(1f, 1f, 0f));
		// The held ingredient follows the drag in x and y but keeps its z of -2.
		Assert.Equal(new Vector3(1f, 1f, -2f), pickup.position);
		Player.Release();
		Assert.Equal("", Program.Shown("pickup_container"));
		// On release it is hidden and goes back to its resting place.
		Assert.Equal(new Vector3(4.01f, 0f, -2f), pickup.position);
		Player.Press(Program.Find("ingredient0"));
		pickup.GetComponent<PickupController>().manualDrag = false;
		Assert.Equal("", Program.Shown("pickup_container"));
		Assert.Equal(new Vector3(4.01f, 0f, -2f), pickup.position);
	}
	
	[Fact]
	public void RiceThenAFishBuildsItsDish()
	{
		Load("kitchen", "store_nigiri_3");
		// Rice on the board makes the first stage, complete_0_1, and the fish then turns it into
		// complete_3, following the recipe's steps in order.
		Player.DragOnto(Program.Slot("rice"), Program.Find("spritesheet_chopping_board"));
		Assert.Equal("complete_0_1", Program.Shown("sushiReady"));
		Player.DragOnto(Program.Slot("store_nigiri_3"), Program.Find("spritesheet_chopping_board"));
		Assert.Equal("complete_3", Program.Shown("sushiReady"));
	}
	
	[Fact]
	public void ACustomerComesInOrdersAndOrdersAgainAfterEating()
	{
		Load("kitchen", "store_nigiri_0");
		CustomerBehavior customer = Program.Seated();
		// A customer arrives with a hunger of 1 to 4, wanting one of the dishes the owned
		// ingredient allows.
		Assert.InRange(customer.hungerLevel, 1, 4);
		Assert.Contains(Utilities.isChildVisibleReturnNameByFirstFound(customer.brain.transform), new[] { "complete_0", "g20725_1", "g20725_4" });
		Transform spellings = Utilities.findChildByName(customer.brain.transform, "complete_0").transform;
		// Exactly one spelling of the wanted dish is visible.
		Assert.Single(Utilities.GetChildTransformList(spellings), spelling => spelling.renderer.enabled);
		Want(customer, "g20725_1");
		// At hunger 2 one meal does not finish the customer: after eating and 3.5 seconds, hunger
		// drops to 1 and a new desire shows.
		customer.hungerLevel = 2;
		Player.DragOnto(Program.Slot("g20725_1"), customer.gameObject);
		Assert.False(customer.brain.hasDesire());
		Player.Frames(3.5f);
		Assert.Equal(1, customer.hungerLevel);
		Assert.True(customer.brain.hasDesire());
	}
	
	[Fact]
	public void ServingTheRightDishPaysPriceAndTips()
	{
		Load("kitchen", "store_nigiri_3");
		CustomerBehavior customer = Seated("complete_3");
		Program.Build("store_nigiri_3");
		int money = PersistantDataToolBox.money;
		Player.DragOnto(Program.Find("sushiReady"), customer.gameObject);
		int paid = PersistantDataToolBox.money - money;
		// The dish price is 130 and the tip 10 to 13, so 140 to 143 is paid, all of it counted as
		// profit.
		Assert.InRange(paid, 140, 143);
		Assert.Equal(paid, PersistantDataToolBox.currentProfit);
		Assert.Equal(new[] { "$130", "tips " + (paid - 130) }, new[] { customer.pay.cost.text, customer.pay.tips.text });
		Assert.False(customer.brain.hasDesire());
		Assert.Equal("", Program.Shown("sushiReady"));
		// After a second the tip label has faded out and the payment has moved up to 2.86.
		Player.Frames(1f);
		Assert.Equal(0f, customer.pay.tips.color.a);
		Assert.Equal(2.86f, customer.pay.transform.position.y, 3);
	}
	
	[Fact]
	public void ThrowingADishAwayChargesItsPrice()
	{
		Load("kitchen", "store_nigiri_3");
		Player.DragOnto(Program.Find("sushiReady"), Program.Find("spritesheet_trash"));
		// An empty dish dragged onto the trash just goes back to its place at (2, -2, 0).
		Assert.Equal(new Vector3(2f, -2f, 0f), Program.Find("sushiReady").transform.position);
		Program.Build("store_nigiri_3");
		int money = PersistantDataToolBox.money;
		GUIText cost = Program.Find("spritesheet_trash").transform.GetChild(0).guiText;
		Player.DragOnto(Program.Find("sushiReady"), Program.Find("spritesheet_trash"));
		// A built dish thrown away costs its price, 130, counted as expenditure; the cost label
		// shows and rises to -1.3 over a second.
		Assert.Equal(money - 130, PersistantDataToolBox.money);
		Assert.Equal(-130, PersistantDataToolBox.currentExpenditure);
		Assert.Equal("", Program.Shown("sushiReady"));
		Assert.True(cost.enabled);
		Player.Frames(1f);
		Assert.Equal(-1.3f, cost.transform.position.y, 3);
	}
	
	[Fact]
	public void TheBlindsCloseTheDayAndTheEndPanelShowsTheProfit()
	{
		Load("kitchen", "store_nigiri_3");
		int ads = AdmobAd.Instance().interstitialRequests;
		// The end panel reads profit from the save, so it is set there directly.
		PlayerPrefs.SetInt("profit", 250);
		Transform blinds = Program.Find("blinds").transform;
		// The blinds stay up at 7.47 for about 30 seconds, then start down and settle 5 lower at
		// 2.47, by which time the interface has been removed.
		Player.Frames(29.9f);
		Assert.Equal(7.47f, blinds.position.y);
		Player.Frames(0.5f);
		Assert.True(blinds.position.y < 7.47f);
		Player.Frames(60f);
		Assert.Equal(2.47f, blinds.position.y);
		Assert.Null(Program.Find("gui"));
		Player.Frames(0.5f);
		// Half a second later the end panel shows at y 1 with the saved profit, and one more ad
		// has been requested.
		GameObject panel = Program.Find("g19354");
		Assert.True(panel.renderer.enabled);
		Assert.Equal(1f, panel.transform.position.y);
		Assert.Equal("250", Program.Text("profit"));
		Assert.Equal(ads + 1, AdmobAd.Instance().interstitialRequests);
	}
}
