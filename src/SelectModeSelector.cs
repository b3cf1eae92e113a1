/*
 * A dropdown pref that also copies the chosen value into SelectMode.Mode on start and on every
 * change.
 */
using UnityEngine;

public class SelectModeSelector : SetIntPrefDropdown
{
    public SelectMode SelectMode;

    protected override void Start()
    {
        base.Start();

        SelectMode.Mode = dropdown.value;
    }

    public override void Change()
    {
        base.Change();

        SelectMode.Mode = dropdown.value;
    }
}
