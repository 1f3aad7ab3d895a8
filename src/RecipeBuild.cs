/*
 * Displays the recipe in slot registry.lastRecipeSlot and refreshes it every frame. Update clears
 * the ingredient and attribute containers, instantiates one option per list entry with its owner,
 * id and position, and copies the list into a local cache. It then writes the five average
 * percentages plus mana left and total into the stats text, and the cost with a G suffix. Every
 * value comes from d_Recipe, so changing the selected slot changes the display on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RecipeBuild : MonoBehaviour {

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

        recipeList = GameC.gc.registry.recipes[GameC.gc.registry.lastRecipeSlot].ingredients;
        if (recipeList != lIngredients)
        {
            // Old children are destroyed first so that options from the previous recipe do not
            // stay next to the new ones.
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

            // The cache holds copies of the ids, not the recipe's own list.
            lIngredients.Clear();
            for (int i = 0; i < recipeList.Count; i++)
                lIngredients.Add(recipeList[i]);
        }

        recipeList = GameC.gc.registry.recipes[GameC.gc.registry.lastRecipeSlot].attributes;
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

        // ManaLeft and ManaTotal are computed separately; e.g. 3 attributes with a total of 5 show
        // "2 of 5".
        str += GetRecipe().ManaLeft() + " of " + GetRecipe().ManaTotal();
        stats.GetComponent<Text>().text = str;
        cost.GetComponent<Text>().text = GetRecipe().Cost() + "G";
	}

    /// <summary>
    /// Reads lastRecipeSlot on every call, so each part of Update follows the current slot.
    /// </summary>
    public d_Recipe GetRecipe()
    {
        return GameC.gc.registry.recipes[GameC.gc.registry.lastRecipeSlot];
    }
}
