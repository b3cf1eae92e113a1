/*
 * Binds one toggle to whether a track is enabled for a play mode in the shared MusicPlayer,
 * reporting each change through UpdateOptions.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSelectionToggle : MonoBehaviour
{
    public int PlayMode;
    public int MusicID;
    public Toggle Toggle;

    [HideInInspector]
    public bool Locked;

    // Start is called before the first frame update
    void Start()
    {
        Toggle.isOn = MusicPlayer.Instance.ModesAndMusics[PlayMode].Contains(MusicID);
    }

    private void Update()
    {
        // Locked is set by FeatureLocked; after disabling the toggle this component removes
        // itself.
        if (Locked)
        {
            Toggle.interactable = false;

            // No longer needed and locked forever
            Destroy(this);
        } else
        {
            // The last enabled track in a mode cannot be switched off, which keeps the mode's list
            // from being emptied through this toggle.
            if (MusicPlayer.Instance.ModesAndMusics[PlayMode].Count <= 1 && Toggle.isOn)
            {
                Toggle.interactable = false;
            }
            else
            {
                Toggle.interactable = true;
            }
        }
    }

    public void ToggleAction()
    {
        MusicPlayer.Instance.UpdateOptions(PlayMode, MusicID, Toggle.isOn);
    }
}
