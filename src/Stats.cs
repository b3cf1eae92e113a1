using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the player's root object: its name display, its colour and the food it carries.
/// </summary>
public class Stats : MonoBehaviour
{
    public Text NameUI;

    public bool HasFood { get; private set; }

    private void Start()
    {
        // GenerateMap names the player "Player N", the key the colour menu saves under.
        ColorUtility.TryParseHtmlString(PlayerPrefs.GetString(gameObject.name, "#000000FF"), out Color color);
        GetComponent<Renderer>().material.color = color;
    }

    public void GetFood()
    {
        HasFood = true;
    }

    public void UseFood()
    {
        HasFood = false;
    }
}
