/*
 * Drives the shops through the console player: clues bought in the city, the ingredient shop, and
 * the recipe workshop. Each test changes money or registry lists directly, then checks both the
 * screen lines and the registry.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class ShopTests : PlayerTest
{
	d_Registry Registry
	{
		get { return GameC.gc.registry; }
	}

	[Fact]
	public void ACluesPriceIsTakenAndRevealsATrendUnlessTooDear()
	{
		NewGame ();
		// The 900G clue takes 2000 down to 1100 and reveals the first trend. The others still show
		// ???.
		string city = Do ("click City", "click Social Life (900G)");
		Assert.Equal (1100, Registry.money);
		Assert.Contains ("Trends:\n    - " + Registry.trends[0] + "\n    - ???\n", city);

		Registry.money = 100;
		// A short wait is needed before the screen shows the option disabled at the new money.
		// Clicking the disabled option then changes neither money nor the known trend count.
		Assert.Contains ("Ask around (200G) (disabled)\n", Do ("wait 0.1"));
		Do ("click Ask around (200G)");
		Assert.Equal (100, Registry.money);
		Assert.Equal (1, Registry.knownTrends);
	}

	[Fact]
	public void EachClueTierHasItsPriceAndAllCloseAtFourKnownTrends()
	{
		NewGame ();
		Do ("click City");
		Registry.money = 500;
		string tiers = Do ("wait 0.1");
		// At 500 only the 900G tier is disabled, and Investigator leaves 100.
		Assert.Contains ("Ask around (200G)\n  Investigator (400G)\n  Social Life (900G) (disabled)\n  Back\n", tiers);
		Do ("click Investigator (400G)");
		Assert.Equal (100, Registry.money);
		Assert.Equal (1, Registry.knownTrends);

		Registry.money = 5000;
		// Four known trends disable every tier, even with 5000.
		Registry.knownTrends = 4;
		string known = Do ("wait 0.1");
		Assert.Contains ("Ask around (200G) (disabled)\n  Investigator (400G) (disabled)\n  Social Life (900G) (disabled)\n  Back\n", known);
		Assert.StartsWith ("== Main ==", Do ("click Back"));
		Assert.Equal (5000, Registry.money);
	}

	[Fact]
	public void TheIngredientShopChargesFiveOfEachToggledIngredient()
	{
		NewGame ();
		// Cancel throws away the toggle on Sea Salt, leaving money and the ingredients {0, 2} as
		// they were.
		Assert.StartsWith ("== Main ==", Do ("click Ingredients", "click Sea Salt", "point Cancel", "confirm"));
		Assert.Equal (2000, Registry.money);
		Assert.Equal (new List<int> { 0, 2 }, Registry.ingredients);

		string shop = Do ("click Ingredients", "click Rose Petal", "click Honeycomb", "click Nightshade", "click Sulphur");
		Assert.Contains ("  Nightshade [on]\n", shop);
		Assert.Contains ("  Honeycomb [off]\n", shop);
		// The toggles leave two ingredients on, at 30 and 25 each. Five of each cost 275.
		Assert.Contains ("TotalCost: " + 5 * (30 + 25) + "\n", shop);

		Registry.money = 200;
		// At 200 the 275 cannot be paid, so the button is disabled and the money stays.
		Assert.Contains ("  Accept and Pay (disabled)\n", Do ("wait 0.1", "click Accept and Pay"));
		Assert.Equal (200, Registry.money);

		Registry.money = 2000;
		Assert.StartsWith ("== Main ==", Do ("wait 0.1", "click Accept and Pay"));
		Assert.Equal (2000 - 275, Registry.money);
		Assert.Equal (new List<int> { 1, 5 }, Registry.ingredients);
	}

	[Fact]
	public void TheWorkshopBuildsTheChosenRecipeAndClearsItAlone()
	{
		NewGame ();
		// An ingredient is put in slot 0 to show that clearing slot 2 leaves it alone. Recipe 3 is
		// slot index 2.
		Registry.recipes[0].ingredients.Add (4);
		Do ("click Recipes", "click Choose Recipe", "click Recipe 3", "click Done");
		Assert.Equal (2, Registry.lastRecipeSlot);

		string built = Do ("click Add Ingredients", "click Rose Petal", "click Rose Petal", "click Honeycomb", "click Done");
		Assert.Contains ("Ingredient: Rose Petal\n[icon Rose Petal]\nIngredient: Rose Petal\n", built);
		// Rose Petal twice and Honeycomb: the averages of 20, 20, 0 and so on, 8 mana, cost 2 + 5 + 5 + 4.
		Assert.Contains ("Stats:\n    13%\n    80%\n    33%\n    66%\n    33%\n    2 of 2\nCost: 16G\n", built);
		Assert.Contains ("RecipeSlot: Recipe #3\n", built);

		string spent = Do ("click Add Attributes", "click Poison", "click Bliss");
		Assert.Contains ("Attribute: Poison\n[attribute]\nAttribute: Bliss\n", spent);
		// The two attributes spend both mana and raise the cost from 16 to 22. With none left,
		// Cleansing is disabled.
		Assert.Contains ("    0 of 2\nCost: 22G\n", spent);
		Assert.Contains ("  Cleansing (disabled)\n  Done\n", spent);

		Do ("click Done", "click Clear Recipe");
		Assert.Empty (Registry.recipes[2].ingredients);
		Assert.Empty (Registry.recipes[2].attributes);
		Assert.Equal (new List<int> { 4 }, Registry.recipes[0].ingredients);
		Assert.NotNull (Registry.recipes[0].attributes);
	}

	[Fact]
	public void ARecipeTakesTenIngredientsAndEachAttributeOnce()
	{
		NewGame ();
		// The shop list holds ingredient 11. Twelve clicks on it stop at ten ingredients.
		Registry.ingredients = new List<int> { 2, 11 };
		Do ("click Recipes", "click Add Ingredients");
		for (int i = 0; i < 12; i++)
			Do ("click Willow Bark");
		Assert.Equal (Enumerable.Repeat (11, 10), Registry.recipes[0].ingredients);

		Do ("click Done", "click Add Attributes", "click Clarity", "click Clarity", "click Relaxing");
		// The second Clarity adds nothing, so Clarity and Relaxing give {6, 4}.
		Assert.Equal (new List<int> { 6, 4 }, Registry.recipes[0].attributes);
		Do ("click Done", "click Clear Attributes");
		Assert.Empty (Registry.recipes[0].attributes);
	}
}
