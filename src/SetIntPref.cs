using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chooses whether SetIntPref writes one fixed value or toggles a pref between two values.
/// </summary>
public enum Mode
{
    /// <summary>
    /// Set value.
    /// </summary>
    Set,
    /// <summary>
    /// Switch between two set values.
    /// </summary>
    Switch,
}

/// <summary>
/// Sets a player preference int.
/// </summary>
public class SetIntPref : MonoBehaviour
{
    public Mode mode;

    public string PrefName; // The name of the pref to be set
    public int NewValue = 0; // The new value the pref should be set to
    public int OldValue = 0; // An old value used for switch mode

    public Text Display; // A display for a value
    public Sprite[] Indicators; // Article indicators for certain elements

    public Image DisplayImage;

    private void Start()
    {
        int val = PlayerPrefs.GetInt(PrefName);

        // In switch mode NewValue always holds the value the next click will write, so if the
        // stored pref already equals it the two values are swapped. Example: Old 0, New 1, stored
        // 1 gives New 0, Old 1.
        if (mode == Mode.Switch)
        {
            if (NewValue == val)
            {
                NewValue = OldValue;
                OldValue = val;
            }
            else
            {
                OldValue = val;
            }

            if (DisplayImage != null)
            {
                // The sprite is indexed by the value the next click will write, so Indicators
                // needs an entry for every value this switch can hold.
                DisplayImage.sprite = Indicators[NewValue];
            }
        }

        if (Display != null)
        {
            Display.text = ""+val;
        }
    }

    /// <summary>
    /// Sets the provided playerpref.
    /// </summary>
    public void Set()
    {
        if (mode == Mode.Switch)
        {
            // Reads the stored value before overwriting it so the toggle can flip back to it on
            // the next click.
            OldValue = PlayerPrefs.GetInt(PrefName);
        }

        PlayerPrefs.SetInt(PrefName, NewValue);

        if (Display != null)
        {
            Display.text = "" + NewValue;
        }

        if (mode == Mode.Switch)
        {
            // After writing, the next click targets the previous value, which gives the two-way
            // toggle.
            NewValue = OldValue;

            if (DisplayImage != null)
            {
                DisplayImage.sprite = Indicators[NewValue];
            }
        }
    }
}
