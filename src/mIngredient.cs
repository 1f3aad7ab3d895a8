/*
 * Builds a fixed menu of ingredient ids 0 to 11, followed by "Accept and Pay" and "Cancel". Each
 * option's position equals its index in options, so hover and selection line up: ingredients sit
 * at 0–11 and the two actions at 12 and 13.
 */
using UnityEngine;

public class mIngredient : ListMenu {

    public GameObject doneOptionObject;

    public override void CreateMenu()
    {
        GameObject obj;
        // The count 12 must stay in step with the positions 12 and 13 given to the two action
        // options below.
        for (int i = 0; i < 12; i++)
        {
            obj = Instantiate(optionObject);
            obj.GetComponent<IngredientOption>().SetOwner(this.gameObject);
            obj.GetComponent<IngredientOption>().SetIngredient(i);
            obj.GetComponent<IngredientOption>().SetPosition(i);
            obj.transform.SetParent(this.gameObject.transform, false);
            options.Add(obj);
        }

        obj = Instantiate(doneOptionObject);
        obj.GetComponent<SimpleOption>().SetOwner(this.gameObject);
        obj.GetComponent<SimpleOption>().SetText("Accept and Pay");
        obj.GetComponent<SimpleOption>().SetPosition(12);
        obj.transform.SetParent(this.gameObject.transform, false);
        options.Add(obj);

        obj = Instantiate(doneOptionObject);
        obj.GetComponent<SimpleOption>().SetOwner(this.gameObject);
        obj.GetComponent<SimpleOption>().SetText("Cancel");
        obj.GetComponent<SimpleOption>().SetPosition(13);
        obj.transform.SetParent(this.gameObject.transform, false);
        options.Add(obj);
    }
}
