using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one of its messages with the player's name put in place of {0}.
/// </summary>
public class RandomMessage : MonoBehaviour
{
    public List<string> Messages;
    public Text Text;

    [HideInInspector]
    public string PlayerName;

    public void Randomize()
    {
        Text.text = string.Format(Messages[Random.Range(0, Messages.Count)], PlayerName);
    }
}
