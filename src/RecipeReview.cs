/*
 * Shows the recipe chosen for sale, registry.recipeToSell, in the same way as the recipe builder
 * and refreshes it every frame. Update empties the ingredient and attribute containers,
 * instantiates one option per id with owner, id and position, and copies the ids into a local
 * cache. It then fills the stats text with five average percentages and mana left of total, and
 * the cost text with the price and a G suffix.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RecipeReview : MonoBehaviour {

    public GameObject ingredients;
    public GameObject attributes;
    public GameObject stats;
    public GameObject cost;

    public GameObject ingredientObject;
    public GameObject attributeObject;

    private List<int> lIngredients;
    private List<int> lAttributes;

    void Awake()
    {
        lIngredients = new List<int>();
        lAttributes = new List<int>();
    }

	void Update () {
        List<int> recipeList;

        recipeList = GameC.gc.registry.recipes[GameC.gc.registry.recipeToSell].ingredients;
        if (recipeList != lIngredients)
        {
            // Clearing first keeps options from an earlier recipe from staying beside the new
            // ones.
            foreach (Transform child in ingredients.transform)
            {
                Destroy(child.gameObject);
            }

            for (int i = 0; i < recipeList.Count; i++)
            {
                GameObject opt = Instantiate(ingredientObject, ingredients.transform);
                opt.GetComponent<IngredientOptionSmall>().SetOwner(ingredients);
                opt.GetComponent<IngredientOptionSmall>().SetIngredient(recipeList[i]);
                opt.GetComponent<IngredientOptionSmall>().SetPosition(i);
            }

            // The cache stores copied ids and not the registry's list object.
            lIngredients.Clear();
            for (int i = 0; i < recipeList.Count; i++)
                lIngredients.Add(recipeList[i]);
        }

        recipeList = GameC.gc.registry.recipes[GameC.gc.registry.recipeToSell].attributes;
        if (recipeList != lAttributes)
        {
            foreach (Transform child in attributes.transform)
            {
                Destroy(child.gameObject);
            }

            for (int i = 0; i < recipeList.Count; i++)
            {
                GameObject opt = Instantiate(attributeObject, attributes.transform);
                opt.GetComponent<AttributeOption>().SetOwner(attributes);
                opt.GetComponent<AttributeOption>().SetAttribute(recipeList[i]);
                opt.GetComponent<AttributeOption>().SetPosition(i);
            }

            lAttributes.Clear();
            for (int i = 0; i < recipeList.Count; i++)
                lAttributes.Add(recipeList[i]);
        }

        string str = string.Empty;
        List<int> values = GetRecipe().GetValues();
        for (int i = 0; i < values.Count; i++)
            str += values[i] + "%\n";

        // E.g. a total of 8 with 6 attributes shows "2 of 8".
        str += GetRecipe().ManaLeft() + " of " + GetRecipe().ManaTotal();
        stats.GetComponent<Text>().text = str;
        cost.GetComponent<Text>().text = GetRecipe().Cost() + "G";
	}

    /// <summary>
    /// Reads recipeToSell on every call, so the review follows the current sale choice.
    /// </summary>
    public d_Recipe GetRecipe()
    {
        return GameC.gc.registry.recipes[GameC.gc.registry.recipeToSell];
    }
}
