/*
 * OnMouseDown stores PlayerID as the player count and asks NumPlayersController to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerButton : MonoBehaviour
{
    public int PlayerID;
    public NumPlayersController NumPlayersController;

    void OnMouseDown()
    {
        PlayerPrefs.SetInt("NumberOfPlayers", PlayerID);
        NumPlayersController.UpdateNumPlayers();
    }
}
