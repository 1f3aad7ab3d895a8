/*
 * Plays the selling side of the game through the console player. It picks a recipe and margin,
 * runs a year week by week, checks the payout and save, and reaches the endings. It also checks
 * that trends are drawn anew. Money, history and endings are read straight from the live registry,
 * and some tests change it before a scene runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

public class SalesTests : PlayerTest
{
	/// <summary>
	/// This is a property rather than a field because the registry can be replaced, as after an
	/// ending, when money is back at 2000.
	/// </summary>
	d_Registry Registry
	{
		get { return GameC.gc.registry; }
	}

	[Fact]
	public void TheChosenRecipeAndMarginShowForSale()
	{
		NewGame ();
		string screen = Do ("click Sell Potions", "click Choose Recipe", "click Recipe 2", "click Done", "click Profit Margin", "click Cost +20%");
		// Cost +20% shows as +120%, and the margin list closes so its other options are gone.
		// Recipe 2 is slot index 1.
		Assert.Contains ("RecipeForSale: Recipe #2 @ +120%\n", screen);
		Assert.DoesNotContain ("Cost +5%", screen);
		Assert.Equal (1, Registry.recipeToSell);
	}

	[Fact]
	public void AYearOfSalesRunsWeekByWeekThenPaysOutAndSaves()
	{
		NewGame ();
		// The first slot gets two ingredients and attribute 4 so the year has something to sell.
		Registry.recipes[0].ingredients = new List<int> { 0, 2 };
		Registry.recipes[0].attributes = new List<int> { 4 };
		int money = Registry.money;

		Assert.Contains ("Month: January / Week 1\n", Do ("click Sell Potions", "click Start Selling"));
		// One second of waiting moves the calendar on two weeks.
		Assert.Contains ("Month: January / Week 3\n", Do ("wait 1"));
		// By this point the year is already recorded and saved, though its close button stays
		// disabled.
		Assert.Contains ("> Close Hidden (disabled)\n", Do ("wait 25"));
		Assert.Equal (3, Registry.history.Count);
		Assert.True (File.Exists (SaveFile));

		int sold = Registry.potionsSold;
		int cost = Registry.recipes[0].Cost ();
		// Costs are each sold potion at the recipe cost plus 48 weeks of costPerWeek.
		float costs = cost * sold + 12 * 4 * Registry.costPerWeek;
		// Income is the recipe cost raised by the margin times the potions sold, rounded, less
		// those costs.
		float profits = (float)Math.Round (cost * (100 + Registry.profitMargin) / 100 * sold) - costs;
		Assert.True (sold > 0);
		Assert.Equal (money + (int)profits, Registry.money);
		Assert.Equal (sold, Registry.totalPotionsSold);
		Assert.Equal (sold, Registry.attributesSold[4]);
		Assert.Empty (Registry.ingredients);

		// Three more seconds enable the close button, and confirm closes it back to the selling
		// screen.
		Assert.Contains ("> Close Hidden\n", Do ("wait 3"));
		string back = Do ("confirm");
		Assert.DoesNotContain ("Close Hidden", back);
		Assert.Contains ("  Start Selling\n", back);
	}

	[Fact]
	public void AYearThatLeavesTheCityAtZeroEndsTheGame()
	{
		NewGame ();
		// With one city value at zero, the year ends in ending 11, and the game is still saved.
		Registry.ThisYear ().values[1] = 0;
		Do ("click Sell Potions", "click Start Selling");
		Assert.StartsWith ("== Ending ==", Do ("wait 27"));
		Assert.True (File.Exists (SaveFile));
		Assert.Contains (11, Registry.viewedEndings);
	}

	[Fact]
	public void ClosingTheShopTypesTheEndingThenStartsAnewAtTheTitle()
	{
		NewGame ();
		Registry.money = 7;
		// The ending types out, so the first screen holds only "You ". Two seconds later the whole
		// line is shown.
		string ending = Do ("click Close Shop", "click Yes, Close Shop");
		Assert.StartsWith ("== Ending ==", ending);
		Assert.Contains ("Ending: You \n", ending);
		Assert.Contains ("Ending: You close the shop and retire quietly.", Do ("wait 2"));

		// After ten seconds the title holds a fresh registry, yet the viewed ending 8 is kept.
		// Continue then restores 2000 rather than the 0 set here, so the save holds the fresh
		// registry.
		Assert.StartsWith ("== Title ==", Do ("wait 10"));
		Assert.Equal (2000, Registry.money);
		Assert.Equal (new List<int> { 8 }, Registry.viewedEndings);
		Registry.money = 0;
		Do ("click Continue");
		Assert.Equal (2000, Registry.money);
	}

	/// <summary>
	/// This applies a setup to the live registry, loads the Ending scene and runs one short wait.
	/// It then returns the newest viewed ending id, which the scene is expected to add.
	/// </summary>
	int EndingFor(Action<d_Registry> setup)
	{
		setup (Registry);
		SceneManager.LoadScene ("Ending");
		Do ("wait 0.1");
		return Registry.viewedEndings[Registry.viewedEndings.Count - 1];
	}

	[Fact]
	public void EndingsGoFromADeadCityToDebtsRatesValuesThenAPlainClose()
	{
		NewGame ();
		Action<d_Registry> fresh = r =>
		{
			// Clearing viewedEndings lets each case pick its ending as if none had been seen.
			r.viewedEndings = new List<int> ();
			r.money = 100;
			r.totalPotionsSold = 10;
			r.attributesSold = new List<int> { 0, 0, 0, 0, 0, 0, 0, 0 };
			r.ThisYear ().values = new List<int> { 50, 50, 50, 50, 1000 };
		};
		// A dead city outranks debt: both are set here, and the result is 11, not 9.
		Assert.Equal (11, EndingFor (r => { fresh (r); r.money = -1; r.ThisYear ().values[3] = 0; }));
		Assert.Equal (9, EndingFor (r => { fresh (r); r.money = -1; r.attributesSold[1] = 4; }));
		Assert.Equal (3, EndingFor (r => { fresh (r); r.attributesSold[1] = 4; r.attributesSold[0] = 4; }));
		Assert.Equal (4, EndingFor (r => { fresh (r); r.attributesSold[0] = 4; r.attributesSold[6] = 4; }));
		Assert.Equal (5, EndingFor (r => { fresh (r); r.attributesSold[6] = 4; r.ThisYear ().values[0] = 80; }));
		Assert.Equal (2, EndingFor (r => { fresh (r); r.attributesSold[2] = 4; r.ThisYear ().values[0] = 80; }));
		Assert.Equal (1, EndingFor (r => { fresh (r); r.attributesSold[2] = 4; r.ThisYear ().values[0] = 20; }));
		Assert.Equal (0, EndingFor (r => { fresh (r); r.ThisYear ().values[0] = 80; r.ThisYear ().values[2] = 80; }));
		Assert.Equal (7, EndingFor (r => { fresh (r); r.ThisYear ().values[2] = 80; r.ThisYear ().values[1] = 80; }));
		Assert.Equal (6, EndingFor (r => { fresh (r); r.ThisYear ().values[1] = 80; }));
		Assert.Equal (8, EndingFor (r => { fresh (r); r.attributesSold[2] = 4; }));

		// An ending already viewed is passed over for the next that fits.
		Assert.Equal (9, EndingFor (r => { r.money = -1; }));
		// These cases skip fresh, so each one keeps the previous state. With 9 viewed, the same
		// debt now gives 10. The empty setup falls through to 0 because 2 has just been viewed.
		Assert.Equal (10, EndingFor (r => { r.money = -1; }));
		Assert.Equal (2, EndingFor (r => { r.money = 100; r.attributesSold[2] = 4; r.ThisYear ().values[0] = 80; }));
		Assert.Equal (0, EndingFor (r => { }));
	}

	[Fact]
	public void TrendsAreDrawnAnewWhenHistoryReachesTenYears()
	{
		NewGame ();
		// History is padded to eight years. The next year brings it to nine, where trends stay,
		// and the one after brings ten, where they are drawn anew.
		while (Registry.history.Count < 8)
			Registry.history.Add (Registry.ThisYear ());
		Registry.knownTrends = 3;
		// Thirty seconds cover a whole year, and confirm closes its result.
		Do ("click Sell Potions", "click Start Selling", "wait 30", "confirm");
		Assert.Equal (9, Registry.history.Count);
		Assert.Equal (3, Registry.knownTrends);

		List<string> trends = Registry.trends;
		Do ("click Start Selling", "wait 30");
		Assert.Equal (10, Registry.history.Count);
		Assert.Equal (0, Registry.knownTrends);
		Assert.NotSame (trends, Registry.trends);
	}
}
