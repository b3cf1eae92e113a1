using UnityEngine;
using UnityEngine.UI;

public class ChangePlayerPref : MonoBehaviour
{
    public string PrefName;

    public InputField PrefInputField;

    // Start is called before the first frame update
    void Start()
    {
        // Shows the value saved under PrefName when the menu starts.
        PrefInputField.text = PlayerPrefs.GetString(PrefName);
    }

    public void Change()
    {
        // Overwrites the stored value with the field's current text, unchanged.
        PlayerPrefs.SetString(PrefName, PrefInputField.text);
    }
}
