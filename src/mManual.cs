/*
 * A list menu with no options that registers itself with InputC as active on Start.
 */
using UnityEngine;

public class mManual : ListMenu {

    void Start()
    {
        InputC.ic.AddMenu(this);
        active = true;
    }

    public override void CreateMenu()
    {

    }
}
