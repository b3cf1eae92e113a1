using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the player pref based on the dropdown value.
/// </summary>
public class SetIntPrefDropdown : MonoBehaviour
{
    public string PrefName; // The name of the pref to be changed

    protected Dropdown dropdown; // The dropdown element to get the selection from

    protected virtual void Start()
    {
        dropdown = GetComponent<Dropdown>();
        // The dropdown option index is stored directly as the pref, so reordering the options
        // changes what saved values mean.
        dropdown.value = PlayerPrefs.GetInt(PrefName);
    }

    public virtual void Change()
    {
        PlayerPrefs.SetInt(PrefName, dropdown.value);
    }
}
