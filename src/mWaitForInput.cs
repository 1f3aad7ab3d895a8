/*
 * Creates one disabled "Close Hidden" option. EnableInput later enables and selects it, so a
 * submit sends that label to ExecuteMenuChoice. CreateMenu must run first, or hidden is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class mWaitForInput : ListMenu {

    GameObject hidden;

    public override void CreateMenu()
    {
        hidden = Instantiate(optionObject);
        hidden.GetComponent<SimpleOption>().SetOwner(this.gameObject);
        hidden.GetComponent<SimpleOption>().SetText("Close Hidden");
        hidden.GetComponent<SimpleOption>().SetPosition(0);
        hidden.GetComponent<Selectable>().interactable = false;
        hidden.transform.SetParent(this.gameObject.transform, false);
        options.Add(hidden);
    }

    public void EnableInput()
    {
        hidden.GetComponent<Selectable>().interactable = true;
        hidden.GetComponent<Selectable>().Select();
    }
}
