/*
 * Checks, each in isolation, the single rules that play relies on: how a recipe moves from step to
 * step and what the board, wallet, save and shop do with out-of-order, empty, full or unaffordable
 * input. It also checks how payment and tips are counted and how customers leave and return. Most
 * tests reuse PlayTests.Load and PlayTests.Seated to start from a wiped save in a known scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that play rests on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ARecipeAcceptsOnlyItsNextStep()
	{
		// The recipe is its list of stages in order; add returns the next stage when the item
		// follows the current stage, and otherwise the item's own name.
		RecipeLinkedList recipe = new RecipeLinkedList(new[] { "rice", "complete_0_1", "store_nigiri_3", "complete_3" }.Select(n => new Sprite { name = n }).ToArray());
		// With no current stage, rice starts the recipe.
		Assert.Equal("complete_0_1", recipe.add("rice"));
		Assert.Equal("complete_3", recipe.add("store_nigiri_3", "complete_0_1"));
		// A fish on plain rice, a fish after a stage not in the list, or a fish not in the list is
		// refused, and the item comes back unchanged.
		Assert.Equal("store_nigiri_3", recipe.add("store_nigiri_3", "rice"));
		Assert.Equal("store_nigiri_3", recipe.add("store_nigiri_3", "complete_5"));
		Assert.Equal("store_nigiri_5", recipe.add("store_nigiri_5", "complete_0_1"));
		Assert.Equal("complete_3", recipe.add("complete_3", "store_nigiri_3"));
	}
	
	[Fact]
	public void TheBoardRefusesAFishOutOfOrderAndIgnoresPlatters()
	{
		PlayTests.Load("kitchen", "store_nigiri_3");
		foreach (string held in new[] { "store_nigiri_3", "g20725_1" })
		{
			// Holding a fish over an empty board, or holding a platter at all, neither starts a
			// dish nor drops the held item.
			Player.Press(Program.Slot(held));
			Player.DragTo(Program.Find("spritesheet_chopping_board").transform.position);
			Assert.Equal("", Program.Shown("sushiReady"));
			Assert.Equal("", Program.Find("spritesheet_chopping_board").GetComponent<Sushi>().itemRender);
			Assert.Equal(held, Program.Shown("pickup_container"));
			Player.Release();
		}
	}
	
	[Fact]
	public void AWriteBeforeAnyReadStartsTheWalletFromZero()
	{
		PlayTests.Load("kitchen", "store_nigiri_3");
		// Because the save is wiped after loading, the first write adds to zero rather than to the
		// new game's 20000.
		PlayerPrefs.DeleteAll();
		PersistantDataToolBox.money = 50;
		Assert.Equal(50, PersistantDataToolBox.money);
	}
	
	[Fact]
	public void SavedIngredientsFillTheFirstFreeSlotAndUnlockTheirDishes()
	{
		PlayerPrefs.DeleteAll();
		Assert.Empty(ActiveDesiresToolBox.activeDesiresListByName());
		// Nine slots fill in order; a tenth ingredient leaves the saved string as it was, and each
		// saved store_nigiri_n unlocks complete_n.
		for (int n = 0; n < 9; n++) { PersistantDataToolBox.Ingredients("store_nigiri_" + n); }
		string full = PlayerPrefs.GetString("ingredients");
		PersistantDataToolBox.Ingredients("store_nigiri_9");
		Assert.Equal(full, PlayerPrefs.GetString("ingredients"));
		Assert.Equal(Enumerable.Range(0, 9).Select(n => "complete_" + n), ActiveDesiresToolBox.activeDesiresListByName());
	}
	
	[Fact]
	public void TheShopHidesOwnedItemsAndCountsOnlyShownOnes()
	{
		PlayTests.Load("shop", "store_nigiri_1");
		// The owned ika is gone, and the next item takes its place, so three are still shown.
		Assert.False(Program.Find("ika"));
		Assert.Equal(new[] { "tamago", "amaEbi", "maguro" }, Program.ShownItems().Select(item => item.name));
	}
	
	[Fact]
	public void AnItemThatCannotBeAffordedIsNotBought()
	{
		PlayTests.Load("shop");
		// 999 is not enough for tamago, so the click changes nothing and the item stays on sale.
		PlayerPrefs.SetInt("money", 999);
		Player.Click(Program.Find("tamago"));
		Assert.Equal(999, PersistantDataToolBox.money);
		Assert.True(PersistantDataToolBox.noavailableIngredients());
		Assert.True(Program.Find("tamago"));
	}
	
	[Fact]
	public void OnlyTheDesiredDishIsPaidForAPlatterToo()
	{
		PlayTests.Load("kitchen", "store_nigiri_3");
		// The customer wants a platter, so the built nigiri is refused: nothing is paid, and the
		// dish stays built and goes back to (2, -2, 0).
		CustomerBehavior customer = PlayTests.Seated("g20725_4");
		Program.Build("store_nigiri_3");
		int money = PersistantDataToolBox.money;
		Player.DragOnto(Program.Find("sushiReady"), customer.gameObject);
		Assert.Equal(money, PersistantDataToolBox.money);
		Assert.Equal("complete_3", Program.Shown("sushiReady"));
		Assert.Equal(new Vector3(2f, -2f, 0f), Program.Find("sushiReady").transform.position);
		Player.DragOnto(Program.Slot("g20725_4"), customer.gameObject);
		// The platter pays 110 to 113, its price plus a tip of 10 to 13.
		Assert.InRange(PersistantDataToolBox.money - money, 110, 113);
	}
	
	[Fact]
	public void ACustomerNoLongerHungryLeavesAndComesBackLater()
	{
		PlayTests.Load("kitchen", "store_nigiri_3");
		CustomerBehavior customer = PlayTests.Seated("g20725_1");
		// At hunger 1 this meal is the last: five seconds on, the customer is out at x -4 with the
		// desire hidden, and comes back within 60 frames.
		customer.hungerLevel = 1;
		Player.DragOnto(Program.Slot("g20725_1"), customer.gameObject);
		Player.Frames(5f);
		Assert.Equal(-4f, customer.transform.position.x);
		Assert.False(customer.brain.renderer.enabled);
		for (int i = 0; i < 60 && customer.transform.position.x == -4f; i++) { Player.Frame(); }
		Assert.NotEqual(-4f, customer.transform.position.x);
	}
	
	[Fact]
	public void TipsRunFromTenToThirteen()
	{
		PlayTests.Load("kitchen");
		Payment pay = Program.Seated().pay;
		// The tip is read from the label after the five characters of "tips "; 200 payments
		// collect the values that occur.
		int[] tips = Enumerable.Range(0, 200).Select(i => { pay.Pay("rice"); return int.Parse(pay.tips.text.Substring(5)); }).Distinct().OrderBy(t => t).ToArray();
		Assert.Equal(new[] { 10, 11, 12, 13 }, tips);
	}
	
	[Fact]
	public void AButtonWithNoLevelIsPressOnly()
	{
		PlayTests.Load("menu");
		// With an empty level name the button only reacts to presses, and the scene stays the
		// menu.
		Program.Find("continue").GetComponent<Button>().applicationLoadLevel = string.Empty;
		Player.Click(Program.Find("continue"));
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
