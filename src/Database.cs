/*
 * Holds the game's static tables and the saveable state of a run, and computes a potion recipe's
 * numbers from them. The Database component sets the static db reference in Awake, and d_Recipe
 * and d_Registry read ingredient and trend tables through it, so it must have woken before they
 * are used. d_Registry.Init builds a run: two seeded years of city values in history, four
 * distinct trends, starting ingredients and five empty recipe slots. A recipe's ingredient and
 * attribute lists hold indices that d_Recipe turns into percentages, mana, cost, city effects and
 * trend popularity. AddYear applies the working year's deltas and appends it to history, and Dead
 * checks the latest year.
 */
using UnityEngine;
using System.Collections.Generic;

public class Database : MonoBehaviour {

    /// <summary>
    /// Shared instance, assigned in Awake; it is null until then, and if several Database
    /// components wake, the last one wins.
    /// </summary>
    public static Database db;

    /// <summary>
    /// Trend names; Init and ResetTrends draw indices 0 to 8 from it, and TrendPopularity matches
    /// the chosen names by exact string.
    /// </summary>
    public List<string> trends;
    public List<string> potionParams;
    public List<string> potionAttributes;
    public List<string> cityParams;
    /// <summary>
    /// Indexed by ingredient id; recipes and the registry's ingredient list store positions into
    /// this list.
    /// </summary>
    public List<d_Ingredient> ingredients;
    public List<Sprite> ingredientIcons;
    public List<string> months;
    public List<string> weeks;
    [TextArea(4, 10)]
    public List<string> endings;
    public List<Color> endingTints;

    void Awake()
    {
        db = this;
    }
}

[System.Serializable]
public class d_City
{
    public int year;
    /// <summary>
    /// Parallel to delta by parameter index; AddYear adds delta[i] to values[i] for the first five.
    /// </summary>
    public List<int> values;
    public List<int> delta;

    public d_City()
    {

    }

    /// <summary>
    /// Creates the lists; it must run before Set, because the constructor leaves them null and Set
    /// only appends.
    /// </summary>
    public void Init()
    {
        values = new List<int>();
        delta = new List<int>();
    }

    /// <summary>
    /// Copies the elements of v and d into the existing lists by appending, so calling it twice on
    /// one object doubles their length; the caller's lists are not kept.
    /// </summary>
    public void Set(int y, List<int> v, List<int> d)
    {
        year = y;
        for (int i = 0; i < v.Count; i++)
            values.Add(v[i]);
        for (int i = 0; i < d.Count; i++)
            delta.Add(d[i]);
    }
}

[System.Serializable]
public class d_Ingredient
{
    public string name;
    public List<int> values; // 0 to 5
    public int mana;
    public int cost;

    public d_Ingredient()
    {

    }

    /// <summary>
    /// Scales each 0–5 rating to a percentage, e.g. 3 becomes 3 / 5.0 * 100 = 60; the cast
    /// truncates.
    /// </summary>
    public List<int> Values()
    {
        List<int> vals = new List<int>();
        for (int i = 0; i < values.Count; i++)
            vals.Add((int)(values[i] / 5.0f * 100));

        return vals;
    }

    /// <summary>
    /// Builds a newline-separated tooltip: one "N%" line per value, then mana, then cost with no
    /// trailing newline.
    /// </summary>
    public string GetInfo()
    {
        List<int> vals = Values();
        string tooltip = string.Empty;
        for (int i = 0; i < vals.Count; i++)
            tooltip += vals[i] + "%\n";

        tooltip += mana + "\n";
        tooltip += cost;
        return tooltip;
    }
}

[System.Serializable]
public class d_Recipe
{
    /// <summary>
    /// Indices into Database.db.ingredients; attributes holds attribute indices, of which
    /// CityEffects handles 0 to 7.
    /// </summary>
    public List<int> ingredients;
    public List<int> attributes;

    public d_Recipe()
    {

    }

    public void Init()
    {
        ingredients = new List<int>();
        attributes = new List<int>();
    }

    /// <summary>
    /// Sums the mana of every ingredient, divides by three rounding down and caps at 8; e.g. a
    /// total of 10 gives 3, a total of 30 gives 10 capped to 8, and no ingredients give 0.
    /// </summary>
    public int ManaTotal()
    {
        float mana = 0.0f;
        for (int i = 0; i < ingredients.Count; i++)
            mana += Database.db.ingredients[ingredients[i]].mana;

        return Mathf.Min(8, (int)Mathf.Floor(mana / 3.0f));
    }

    /// <summary>
    /// Each attribute uses one point of mana; the result goes negative when attributes outnumber
    /// ManaTotal, e.g. 3 total and 4 attributes give -1.
    /// </summary>
    public int ManaLeft()
    {
        int mana = ManaTotal();
        return Mathf.Min(8, mana - attributes.Count);
    }

    /// <summary>
    /// Averages each of the five parameters over the ingredients as percentages; e.g. ratings 3 and
    /// 1 give 60 and 20, summing to 80 and averaging 40. Every ingredient is read at values[0] to
    /// values[4], so each needs at least five ratings.
    /// </summary>
    public List<int> GetValues()
    {

        List<int> values = new List<int>();
        values.Add(0);
        values.Add(0);
        values.Add(0);
        values.Add(0);
        values.Add(0);
        for (int i = 0; i < ingredients.Count; i++)
        {
            values[0] += (int)(Database.db.ingredients[ingredients[i]].values[0] / 5.0f * 100);
            values[1] += (int)(Database.db.ingredients[ingredients[i]].values[1] / 5.0f * 100);
            values[2] += (int)(Database.db.ingredients[ingredients[i]].values[2] / 5.0f * 100);
            values[3] += (int)(Database.db.ingredients[ingredients[i]].values[3] / 5.0f * 100);
            values[4] += (int)(Database.db.ingredients[ingredients[i]].values[4] / 5.0f * 100);
        }
        // With no ingredients the five zeros are returned as they are, which avoids dividing by
        // zero.
        if (ingredients.Count > 0)
        {
            values[0] = (int)Mathf.Round(values[0] / ingredients.Count);
            values[1] = (int)Mathf.Round(values[1] / ingredients.Count);
            values[2] = (int)Mathf.Round(values[2] / ingredients.Count);
            values[3] = (int)Mathf.Round(values[3] / ingredients.Count);
            values[4] = (int)Mathf.Round(values[4] / ingredients.Count);
        }
        return values;
    }

    /// <summary>
    /// Each attribute adds a fixed five-entry vector, chosen by its index, to the running total;
    /// duplicates add again and indices outside 0–7 add nothing. E.g. attributes {4, 4} give (4, 6,
    /// -4, -4, -4).
    /// </summary>
    public List<int> CityEffects()
    {
        List<int> cityEffect = new List<int>();
        cityEffect.Add(0);
        cityEffect.Add(0);
        cityEffect.Add(0);
        cityEffect.Add(0);
        cityEffect.Add(0);
        for (int i = 0; i < attributes.Count; i++)
        {
            if (attributes[i] == 0)
            {
                cityEffect[0] -= 5;
                cityEffect[1] += 2;
                cityEffect[2] += 3;
                cityEffect[3] += 4;
                cityEffect[4] -= 4;
            }
            if (attributes[i] == 1)
            {
                cityEffect[0] -= 4;
                cityEffect[1] += 0;
                cityEffect[2] += 4;
                cityEffect[3] += 3;
                cityEffect[4] -= 4;
            }
            if (attributes[i] == 2)
            {
                cityEffect[0] -= 3;
                cityEffect[1] -= 3;
                cityEffect[2] += 2;
                cityEffect[3] += 2;
                cityEffect[4] += 4;
            }
            if (attributes[i] == 3)
            {
                cityEffect[0] -= 1;
                cityEffect[1] -= 2;
                cityEffect[2] += 5;
                cityEffect[3] -= 4;
                cityEffect[4] += 1;
            }
            if (attributes[i] == 4)
            {
                cityEffect[0] += 2;
                cityEffect[1] += 3;
                cityEffect[2] -= 2;
                cityEffect[3] -= 2;
                cityEffect[4] -= 2;
            }
            if (attributes[i] == 5)
            {
                cityEffect[0] += 4;
                cityEffect[1] -= 2;
                cityEffect[2] -= 4;
                cityEffect[3] += 0;
                cityEffect[4] += 4;
            }
            if (attributes[i] == 6)
            {
                cityEffect[0] += 3;
                cityEffect[1] += 3;
                cityEffect[2] -= 4;
                cityEffect[3] += 2;
                cityEffect[4] -= 3;
            }
            if (attributes[i] == 7)
            {
                cityEffect[0] += 5;
                cityEffect[1] -= 2;
                cityEffect[2] -= 3;
                cityEffect[3] -= 4;
                cityEffect[4] += 5;
            }
        }

        return cityEffect;
    }

    /// <summary>
    /// For each active registry trend whose name matches a case, adds signed weights times
    /// parameter percentages over 100; names with no case add nothing, and several trends stack.
    /// E.g. Candy with values[1] = 60 and values[2] = 20 adds 10*60/100 - 10*20/100 = 6 - 2 = 4.
    /// </summary>
    public float TrendPopularity()
    {
        List<int> values = GetValues();
        float pop = 0.0f;

        for (int i = 0; i < GameC.gc.registry.trends.Count; i++)
        {
            if (GameC.gc.registry.trends[i] == "Honey")
            {
                pop += 5 * values[1] / 100.0f;
                pop += -10 * values[2] / 100.0f;
                pop += 5 * values[4] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Perfume")
            {
                pop += 5 * values[1] / 100.0f;
                pop += -5 * values[2] / 100.0f;
                pop += 5 * values[3] / 100.0f;
                pop += -5 * values[4] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Vinegar")
            {
                pop += 5 * values[0] / 100.0f;
                pop += 5 * values[2] / 100.0f;
                pop += -5 * values[3] / 100.0f;
                pop += -5 * values[4] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Scented Water")
            {
                pop += -5 * values[0] / 100.0f;
                pop += 5 * values[1] / 100.0f;
                pop += 5 * values[3] / 100.0f;
                pop += -5 * values[4] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Mud Baths")
            {
                pop += 5 * values[0] / 100.0f;
                pop += -10 * values[3] / 100.0f;
                pop += 5 * values[4] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Candy")
            {
                pop += 10 * values[1] / 100.0f;
                pop += -10 * values[2] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Cocao")
            {
                pop += 5 * values[0] / 100.0f;
                pop += -5 * values[1] / 100.0f;
                pop += 5 * values[2] / 100.0f;
                pop += -5 * values[3] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Vegetables")
            {
                pop += -10 * values[1] / 100.0f;
                pop += -5 * values[2] / 100.0f;
                pop += 5 * values[3] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Meat")
            {
                pop += 5 * values[0] / 100.0f;
                pop += -5 * values[1] / 100.0f;
                pop += -5 * values[2] / 100.0f;
                pop += 5 * values[3] / 100.0f;
            }
            if (GameC.gc.registry.trends[i] == "Alcohol")
            {
                pop += 5 * values[0] / 100.0f;
                pop += -10 * values[3] / 100.0f;
                pop += 5 * values[4] / 100.0f;
            }
        }

        return pop;
    }

    /// <summary>
    /// Starts at 2 and adds half of each ingredient's cost by integer division, so a cost of 5 adds
    /// 2; more than four ingredients add 2, and more than nine add 3 more. Each attribute adds 3,
    /// with stacking surcharges of 6 above three, 10 above six and 20 above seven. E.g. five
    /// ingredients costing 4 each plus four attributes: 2 + 10 + 2 + 12 + 6 = 32.
    /// </summary>
    public int Cost()
    {
        int cost = 2;
        for (int i = 0; i < ingredients.Count; i++)
            cost += Database.db.ingredients[ingredients[i]].cost / 2;
        if (ingredients.Count > 4)
            cost += 2;
        if (ingredients.Count > 9)
            cost += 3;

        cost += attributes.Count * 3;
        if (attributes.Count > 3)
            cost += 6;
        if (attributes.Count > 6)
            cost += 10;
        if (attributes.Count > 7)
            cost += 20;

        return cost;
    }
}

#region registry
[System.Serializable]
public class d_Registry
{
    public int money;
    public int year;

    public List<string> trends;
    public List<int> ingredients;
    public List<d_Recipe> recipes;

    /// <summary>
    /// One d_City per year, oldest first; Init seeds two, so ThisYear and LastYear have entries to
    /// return.
    /// </summary>
    public List<d_City> history;

    public int knownTrends;
    /// <summary>
    /// Index of the recipe slot being edited; RecipeBuild reads it every frame.
    /// </summary>
    public int lastRecipeSlot;

    /// <summary>
    /// Index of the recipe being sold; sellingRecipe and RecipeReview read it.
    /// </summary>
    public int recipeToSell;
    public int ingredientForInfo;
    public float profitMargin;
    public int month;
    public int week;
    public int costPerWeek;

    public int potionsSold;
    /// <summary>
    /// Working entry for the next year; AddYear applies its deltas and appends it.
    /// </summary>
    public d_City run;

    public int totalPotionsSold;
    /// <summary>
    /// Eight counters, one per attribute index 0–7, created zeroed in Init.
    /// </summary>
    public List<int> attributesSold;

    public float trendPopularity;
    public float popularity;
    public List<int> cityEffects;

    public List<int> viewedEndings;

    public float trendRate;

    public d_Registry()
    {

    }

	void Awake () {
	
	}
	
	void Update () {
	
	}

    public d_City ThisYear()
    {
        // Latest year; this throws when history is empty.
        return history[history.Count - 1];
    }

    public d_City LastYear()
    {
        // Second-latest year; this needs at least two entries, which Init provides.
        return history[history.Count - 2];
    }

    public d_Recipe sellingRecipe()
    {
        // This throws if recipeToSell is outside the recipes list.
        return recipes[recipeToSell];
    }

    /// <summary>
    /// Advances year, stamps it on run and adds each of the first five deltas to run's values, e.g.
    /// 50 with delta -3 becomes 47. It then appends run itself, so history's last entry and run are
    /// the same object until run is reassigned. run and both of its lists must exist and hold at
    /// least five entries each.
    /// </summary>
    public void AddYear()
    {
        year++;
        run.year = year;
        Debug.Log(run.values[0] + ", " + run.delta[0]);

        run.values[0] += run.delta[0];
        run.values[1] += run.delta[1];
        run.values[2] += run.delta[2];
        run.values[3] += run.delta[3];
        run.values[4] += run.delta[4];

        history.Add(run);
    }

    /// <summary>
    /// True when any value of the latest year is zero or below; e.g. (45, 0, 52, 48, 1500) counts
    /// as dead.
    /// </summary>
    public bool Dead()
    {
        for (int i = 0; i < history[history.Count - 1].values.Count; i++)
        {
            if (history[history.Count - 1].values[i] <= 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Replaces every list, discarding the previous run's data; Database.db must already be set for
    /// the trend draw.
    /// </summary>
    public void Init()
    {
        history = new List<d_City>();
        // Set up first year and economy
        year = Random.Range(100, 250);
        money = 2000;
        popularity = 2.5f;

        costPerWeek = 2;

        d_City first = new d_City();
        first.Init();
        d_City second = new d_City();
        second.Init();
        

        List<int> vals = new List<int>();
        // The first four values fall in 40–59 and the fifth in 1000–1999; every delta of the first
        // year is zero.
        vals.Add(Random.Range(40, 60));
        vals.Add(Random.Range(40, 60));
        vals.Add(Random.Range(40, 60));
        vals.Add(Random.Range(40, 60));
        vals.Add(Random.Range(1000, 2000));
        List<int> deltas = new List<int>();
        deltas.Add(0);
        deltas.Add(0);
        deltas.Add(0);
        deltas.Add(0);
        deltas.Add(0);
        first.Set(year, vals, deltas);
        history.Add(first);

        List<int> vals2 = new List<int>();
        // The second year shifts the first four by -5 to 4 and the fifth by -90 to 119; its deltas
        // are the differences, so e.g. 50 becoming 47 records -3.
        vals2.Add(vals[0] + Random.Range(-5, 5));
        vals2.Add(vals[1] + Random.Range(-5, 5));
        vals2.Add(vals[2] + Random.Range(-5, 5));
        vals2.Add(vals[3] + Random.Range(-5, 5));
        vals2.Add(vals[4] + Random.Range(-90, 120));
        List<int> deltas2 = new List<int>();
        deltas2.Add(vals2[0] - vals[0]);
        deltas2.Add(vals2[1] - vals[1]);
        deltas2.Add(vals2[2] - vals[2]);
        deltas2.Add(vals2[3] - vals[3]);
        deltas2.Add(vals2[4] - vals[4]);
        // year is incremented here so the second entry carries the year after the first, and
        // registry.year ends on it.
        year++;
        second.Set(year, vals2, deltas2);
        history.Add(second);

        // Set up trends
        knownTrends = 0;
        trends = new List<string>();
        List<int> chosen = new List<int>();
        // Draws four distinct indices from 0–8, redrawing repeats; with nine choices and four
        // picks the loop always ends, but Database.db.trends must hold indices up to 8.
        for (int i = 0; i < 4; i++)
        {
            int r = Random.Range(0, 9);
            while (chosen.Contains(r))
                r = Random.Range(0, 9);
            chosen.Add(r);
            trends.Add(Database.db.trends[r]);
        }


        // SET UP SHOP
        ingredients = new List<int>();
        // Starting stock holds ingredient ids 0 and 2.
        ingredients.Add(0);
        ingredients.Add(2);
        lastRecipeSlot = 0;
        recipes = new List<d_Recipe>();
        recipes.Add(new d_Recipe());
        recipes.Add(new d_Recipe());
        recipes.Add(new d_Recipe());
        recipes.Add(new d_Recipe());
        recipes.Add(new d_Recipe());
        // Each slot needs Init so its lists exist before ManaTotal, GetValues or Cost read them.
        for (int i = 0; i < recipes.Count; i++)
            recipes[i].Init();

        profitMargin = 15.0f;

        totalPotionsSold = 0;
        attributesSold = new List<int>();
        attributesSold.Add(0);
        attributesSold.Add(0);
        attributesSold.Add(0);
        attributesSold.Add(0);
        attributesSold.Add(0);
        attributesSold.Add(0);
        attributesSold.Add(0);
        attributesSold.Add(0);
    }

    /// <summary>
    /// Redraws four distinct trends in the same way as Init and sets knownTrends back to 0, leaving
    /// the rest of the run untouched.
    /// </summary>
    public void ResetTrends()
    {
        // Set up trends
        knownTrends = 0;
        trends = new List<string>();
        List<int> chosen = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            int r = Random.Range(0, 9);
            while (chosen.Contains(r))
                r = Random.Range(0, 9);
            chosen.Add(r);
            trends.Add(Database.db.trends[r]);
        }
    }
}
#endregion
