/*
 * Lists every ingredient id the registry owns as an add option, followed by a "Done" option.
 * Positions follow list order, so Done sits at reg.ingredients.Count; e.g. two owned ingredients
 * give positions 0 and 1 and Done at 2.
 */
using UnityEngine;

public class mAddIngredient : ListMenu {

    public GameObject doneOptionObject;

	void Update () {
        
	}

    public override void CreateMenu()
    {
        GameObject obj;
        d_Registry reg = GameC.gc.registry;
        for (int i = 0; i < reg.ingredients.Count; i++)
        {
            obj = Instantiate(optionObject);
            obj.GetComponent<IngredientAddOption>().SetOwner(this.gameObject);
            obj.GetComponent<IngredientAddOption>().SetIngredient(reg.ingredients[i]);
            obj.GetComponent<IngredientAddOption>().SetPosition(i);
            // Passing false keeps the prefab's local layout instead of its world position.
            obj.transform.SetParent(this.gameObject.transform, false);
            options.Add(obj);
        }

        obj = Instantiate(doneOptionObject);
        obj.GetComponent<SimpleOption>().SetOwner(this.gameObject);
        obj.GetComponent<SimpleOption>().SetText("Done");
        obj.GetComponent<SimpleOption>().SetPosition(reg.ingredients.Count);
        obj.transform.SetParent(this.gameObject.transform, false);
        options.Add(obj);
    }
}
