/*
 * Saves and restores one enemy's on/off toggle per mode under the key "ModeID:EnemyID", defaulting
 * to on.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyToggle : MonoBehaviour
{
    public int ModeID;
    public int EnemyID;
    public Toggle Toggle;

    private void Start()
    {
        Toggle.isOn = PlayerPrefs.GetInt(ModeID + ":" + EnemyID, 1) == 1;
    }

    public void ToggleAction()
    {
        PlayerPrefs.SetInt(ModeID + ":" + EnemyID, Toggle.isOn ? 1 : 0);
    }
}
