/*
 * Toggles all the per-player control panels together, showing only those whose BaseNum fits within
 * the saved player count, and relabels the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlsUIController : MonoBehaviour
{
    public Text Display;
    public UpdateControlsUI[] UpdateControlsUIs;

    public void Click()
    {
        int numberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers", 4);

        // The first entry's state drives the flip so all panels stay in step; with 2 players,
        // BaseNum 3 stays hidden because 3 - 1 is not below 2.
        bool newState = !UpdateControlsUIs[0].On;

        for (int i = 0; i < UpdateControlsUIs.Length; i++)
        {
            UpdateControlsUIs[i].On = newState;
            if (UpdateControlsUIs[i].On && UpdateControlsUIs[i].BaseNum - 1 < numberOfPlayers)
            {
                UpdateControlsUIs[i].gameObject.SetActive(true);
                UpdateControlsUIs[i].UpdateData();
            }
            else
            {
                UpdateControlsUIs[i].gameObject.SetActive(false);
            }

            Display.text = (UpdateControlsUIs[i].On ? "Hide" : "Show") + " controls";
        }
    }
}
