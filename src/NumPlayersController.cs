using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the menu parts of the chosen number of players and hides the others.
/// </summary>
public class NumPlayersController : MonoBehaviour
{
    public List<PlayerSelectionParts> Players; // The parts of each player, in player order

    private void Start()
    {
        UpdateNumPlayers();
    }

    public void UpdateNumPlayers()
    {
        // A missing key counts as 4 players.
        int numberOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers", 4);

        for (int i = 0; i < Players.Count; i++)
        {
            foreach (GameObject part in Players[i].Parts)
            {
                part.SetActive(i < numberOfPlayers);
            }
        }
    }
}
