/*
 * Unit checks of recipe arithmetic, registry bookkeeping and the menu stack, run against the small
 * database that MakeDatabase builds. Every test first calls Host.Reset, directly or through
 * MakeDatabase, so objects left by an earlier test are removed before new ones are added. Host and
 * GameC.gc are static and shared, so the assembly attribute turns off parallel runs for all test
 * classes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
	// A boot object with GameC and a Database of three ingredients, the way the scene carries them.
	static void MakeDatabase()
	{
		// Without this reset, the previous test's Boot object, with its GameC and Database, would
		// stay among the roots.
		Host.Reset();
		GameObject boot = new GameObject("Boot");
		boot.AddComponent<GameC>();
		Database db = boot.AddComponent<Database>();
		// There are ten trends and Alcohol is the last of them; the registry tests below expect
		// Alcohol never to be drawn.
		db.trends = new List<string> { "Honey", "Perfume", "Vinegar", "Scented Water", "Mud Baths", "Candy", "Cocao", "Vegetables", "Meat", "Alcohol" };
		// Each ingredient has five values. Recipes name ingredients by their index in this list,
		// so A is 0, B is 1 and C is 2.
		db.ingredients = new List<d_Ingredient>
		{
			new d_Ingredient { name = "A", values = new List<int> { 3, 4, 5, 0, 1 }, mana = 4, cost = 5 },
			new d_Ingredient { name = "B", values = new List<int> { 1, 0, 0, 0, 0 }, mana = 7, cost = 9 },
			new d_Ingredient { name = "C", values = new List<int> { 2, 0, 0, 0, 0 }, mana = 20, cost = 3 },
		};
	}

	/// <summary>
	/// Both arrays are copied into lists. Ingredient ids index the database list above.
	/// </summary>
	static d_Recipe Recipe(int[] ingredients, int[] attributes)
	{
		return new d_Recipe { ingredients = ingredients.ToList (), attributes = attributes.ToList () };
	}

	[Fact]
	public void RecipeCostStepsUpWithIngredientAndAttributeCounts()
	{
		MakeDatabase ();
		Assert.Equal (8, Recipe (new[] { 0, 1 }, new int[0]).Cost ());
		Assert.Equal (14, Recipe (Enumerable.Repeat (0, 5).ToArray (), new int[0]).Cost ());
		Assert.Equal (27, Recipe (Enumerable.Repeat (0, 10).ToArray (), new int[0]).Cost ());
		Assert.Equal (2 + 12 + 6, Recipe (new int[0], new[] { 0, 1, 2, 3 }).Cost ());
		// Seven attributes expect 39, while the eight below expect 62, so the step grows as the
		// count rises.
		Assert.Equal (2 + 21 + 16, Recipe (new int[0], new[] { 0, 1, 2, 3, 4, 5, 6 }).Cost ());
		Assert.Equal (2 + 60, Recipe (new int[0], new[] { 0, 1, 2, 3, 4, 5, 6, 7 }).Cost ());
	}

	[Fact]
	public void RecipeManaIsCappedAtEightAndAttributesSpendIt()
	{
		MakeDatabase ();
		Assert.Equal (3, Recipe (new[] { 0, 1 }, new int[0]).ManaTotal ());
		// Two C's bring 40 mana, which the cap holds at 8.
		Assert.Equal (8, Recipe (new[] { 2, 2 }, new int[0]).ManaTotal ());
		Assert.Equal (1, Recipe (new[] { 0, 1 }, new[] { 0, 1 }).ManaLeft ());
		// Two attributes on A alone leave -1, so ManaLeft can go below zero.
		Assert.Equal (-1, Recipe (new[] { 0 }, new[] { 0, 1 }).ManaLeft ());
	}

	[Fact]
	public void RecipeValuesAverageWithIntegerDivision()
	{
		MakeDatabase ();
		// An empty recipe gives five zeros, so the average never divides by zero.
		Assert.Equal (new List<int> { 0, 0, 0, 0, 0 }, Recipe (new int[0], new int[0]).GetValues ());
		// A single A turns each value into twenty times its own value: 3 gives 60, 4 gives 80 and
		// 1 gives 20.
		Assert.Equal (new List<int> { 60, 80, 100, 0, 20 }, Recipe (new[] { 0 }, new int[0]).GetValues ());
		// 20 + 20 + 40 = 80, and 80 / 3 truncates to 26 before rounding.
		Assert.Equal (26, Recipe (new[] { 1, 1, 2 }, new int[0]).GetValues ()[0]);
	}

	[Fact]
	public void CityEffectsAddUpPerAttributeAndIgnoreUnknownIds()
	{
		MakeDatabase ();
		Assert.Equal (new List<int> { 0, 0, 0, 0, 1 }, Recipe (new int[0], new[] { 0, 7 }).CityEffects ());
		// Attribute 2 is counted once for each time it appears, so one copy adds -3, -3, 2, 2, 4,
		// and id 9 adds nothing.
		Assert.Equal (new List<int> { -6, -6, 4, 4, 8 }, Recipe (new int[0], new[] { 2, 2, 9 }).CityEffects ());
	}

	[Fact]
	public void TrendPopularityWeighsTheRecipeValuesOfEachActiveTrend()
	{
		MakeDatabase ();
		// Unknown is not among the database trends and adds nothing. The two sums are -2 and -5,
		// which together make -7.
		GameC.gc.registry.trends = new List<string> { "Candy", "Honey", "Unknown" };
		// Candy: 10 * 0.8 - 10 * 1.0; Honey: 5 * 0.8 - 10 * 1.0 + 5 * 0.2.
		Assert.Equal (-7.0f, Recipe (new[] { 0 }, new int[0]).TrendPopularity (), 3);
	}

	[Fact]
	public void RegistryInitStartsTwoYearsOfHistoryAndTheShop()
	{
		MakeDatabase ();
		d_Registry reg = new d_Registry ();
		reg.Init ();
		Assert.Equal (2000, reg.money);
		Assert.Equal (2, reg.history.Count);
		Assert.Equal (reg.year, reg.ThisYear ().year);
		Assert.Equal (reg.year - 1, reg.LastYear ().year);
		for (int i = 0; i < 5; i++)
			Assert.Equal (reg.ThisYear ().values[i] - reg.LastYear ().values[i], reg.ThisYear ().delta[i]);
		Assert.Equal (4, reg.trends.Distinct ().Count ());
		Assert.DoesNotContain ("Alcohol", reg.trends);
		Assert.Equal (new List<int> { 0, 2 }, reg.ingredients);
		Assert.Equal (5, reg.recipes.Count);
		Assert.All (reg.recipes, r => Assert.Empty (r.ingredients));
		Assert.Equal (8, reg.attributesSold.Count);
	}

	[Fact]
	public void RegistryYearsAddTheRunsDeltasAndDieAtZero()
	{
		MakeDatabase ();
		d_Registry reg = new d_Registry ();
		reg.Init ();
		int year = reg.year;
		// A fresh run is set up so that AddYear has deltas to add. With them, 50 + 1 = 51, 50 - 2
		// = 48 and 1000 + 100 = 1100.
		reg.run = new d_City ();
		reg.run.Init ();
		reg.run.Set (0, new List<int> { 50, 50, 50, 50, 1000 }, new List<int> { 1, -2, 0, 0, 100 });
		reg.AddYear ();
		Assert.Equal (3, reg.history.Count);
		Assert.Equal (year + 1, reg.ThisYear ().year);
		Assert.Equal (new List<int> { 51, 48, 50, 50, 1100 }, reg.ThisYear ().values);
		Assert.False (reg.Dead ());
		// A single value at zero is enough to make Dead true.
		reg.ThisYear ().values[2] = 0;
		Assert.True (reg.Dead ());
	}

	[Fact]
	public void ResetTrendsDrawsFourDistinctHiddenTrends()
	{
		MakeDatabase ();
		d_Registry reg = new d_Registry ();
		// Starting at 3 shows that ResetTrends sets the count back to 0. The draw is repeated
		// twenty times because each draw can differ.
		reg.knownTrends = 3;
		for (int i = 0; i < 20; i++)
		{
			reg.ResetTrends ();
			Assert.Equal (0, reg.knownTrends);
			Assert.Equal (4, reg.trends.Distinct ().Count ());
			Assert.DoesNotContain ("Alcohol", reg.trends);
		}
	}

	[Fact]
	public void InputStackActivatesTheMenuBelowWhenTheTopCloses()
	{
		Host.Reset ();
		InputC ic = new GameObject ("Input").AddComponent<InputC> ();
		Menu bottom = new GameObject ("Bottom").AddComponent<Menu> ();
		Menu middle = new GameObject ("Middle").AddComponent<Menu> ();
		Menu top = new GameObject ("Top").AddComponent<Menu> ();
		ic.AddMenu (bottom);
		ic.AddMenu (middle);
		ic.AddMenu (top);
		Assert.True (ic.IsActiveMenu (top));
		Assert.False (ic.IsActiveMenu (bottom));

		// The index counts down from the top, so 1 is the middle menu. Once the middle is gone, 0
		// is the top. Each closed menu equals null at once, with no frame run.
		ic.CloseMenu (1);
		Assert.True (middle == null);
		Assert.True (ic.IsActiveMenu (top));
		ic.CloseMenu (0);
		Assert.True (top == null);
		Assert.True (ic.IsActiveMenu (bottom));

		// A menu destroyed with its scene drops out of the stack.
		ic.AddMenu (new GameObject ("Gone").AddComponent<Menu> ());
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Empty");
		// Registering after LoadScene still works, because Host looks up the builder only at the
		// end of a frame.
		Host.RegisterScene ("Empty", () => { });
		Host.Frame (0.1f);
		Host.Frame (0.1f);
		Assert.Empty (ic.menus);
	}
}
