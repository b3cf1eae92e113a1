using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Changes the control indicators for the on screen display.
/// </summary>
public class UpdateControlsUI : MonoBehaviour
{
    public int BaseNum; // The number of the player this ui will be associated with

    public string[] UpKeys; // All the keys for up control, indexed by number of player
    public string[] DownKeys; // All the keys for down control, indexed by number of player
    public string[] LeftKeys; // All the keys for left control, indexed by number of player
    public string[] RightKeys; // All the keys for right control, indexed by number of player
    public string[] JumpKeys; // All the keys for jump control, indexed by number of player
    public string[] CameraKeys; // All the keys for cam control, indexed by number of player

    [Header("Simple bindings")]

    /// <summary>
    /// The parent panel for when the player is a controller.
    /// </summary>
    public GameObject ControllerPanel;
    /// <summary>
    /// The parent panel for when the player is on keyboard.
    /// </summary>
    public GameObject KeyboardPanel;

    public Text Up; // The up control text
    public Text Down; // The down control text
    public Text Left; // The left control text
    public Text Right; // The right control text
    public Text Jump; // The jump control text
    public Text Camera; // The camera control text

    [HideInInspector]
    public bool On = false; // If the UI is on

    private void Start()
    {
        // Stays off until the player select screen sets On, so UpdateData does nothing elsewhere.
        On = false; // Prevent the ui from loading when independent of the player select screen
    }

    /// <summary>
    /// Updates the controls defined through player prefs.
    /// </summary>
    public void UpdateData()
    {
        if (!On)
            return;

        // Keyboard and controller players are numbered separately in slot order. Example: with P1
        // and P3 on controller, P2 is keyboard 1, P4 is keyboard 2, P3 is controller 2.
        int keyboardCount = 0;
        int controllerCount = 0;
        // Always scans four player slots. BaseNum is 1-based, so a value of 0 or above 4 never
        // matches a slot.
        for (int i = 0; i < 4; i++)
        {
            bool controller;
            if (PlayerPrefs.GetInt("P" + (i + 1) + "Controller", 0) == 1)
            {
                controllerCount++;
                controller = true;
            }
            else
            {
                keyboardCount++;
                controller = false;
            }

            // Updates the ui if the current controller is tied to this ui
            if (i + 1 == BaseNum)
            {
                // The count already includes this player, so it is that player's 1-based rank
                // within its input type.
                UpdateData(controller, controller ? controllerCount : keyboardCount);
            }
        }
    }

    /// <summary>
    /// Updates the ui data.
    /// </summary>
    /// <param name="isController">If the respective player is on a controller.</param>
    /// <param name="playerNum">The number the player is associated with (see controller and keyboard count).</param>
    private void UpdateData(bool isController, int playerNum)
    {
        if (isController)
        {
            ControllerPanel.SetActive(true);
            KeyboardPanel.SetActive(false);
            // Controller players show a fixed panel, so no key texts are filled in.
            return;
        }
        else
        {
            ControllerPanel.SetActive(false);
            KeyboardPanel.SetActive(true);
        }

        // Converts the 1-based rank to an index into the key arrays, which each need at least as
        // many entries as there are keyboard players.
        playerNum--;

        Up.text = UpKeys[playerNum];
        Down.text = DownKeys[playerNum];
        Left.text = LeftKeys[playerNum];
        Right.text = RightKeys[playerNum];
        Jump.text = JumpKeys[playerNum];
        Camera.text = CameraKeys[playerNum];
    }
}
