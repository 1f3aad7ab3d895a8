/*
 * Turns each string in Options into a SimpleOption labelled with that string; the position is read
 * before each Add, so the options are numbered 0, 1, 2 in order.
 */
using UnityEngine;

public class mStandard : ListMenu
{

    public override void CreateMenu()
    {
        GameObject obj;
        foreach (string param in Options)
        {
            obj = Instantiate(optionObject);
            obj.GetComponent<SimpleOption>().SetOwner(this.gameObject);
            obj.GetComponent<SimpleOption>().SetText(param);
            obj.GetComponent<SimpleOption>().SetPosition(options.Count);
            obj.transform.SetParent(this.gameObject.transform, false);
            options.Add(obj);
        }
    }
}
