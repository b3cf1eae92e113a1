using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the state of a game in play and ends it when a player wins.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public Text Text; // Shows the winner

    [HideInInspector]
    public int PlayerCount;
    [HideInInspector]
    public int FoodCount;

    private void Awake()
    {
        Instance = this;
    }

    public void FoodTaken()
    {
        FoodCount--;
    }

    /// <summary>
    /// Shows the winner, pauses the game and records it. SwitchScene sets the time scale back.
    /// </summary>
    public void Win(string playerName)
    {
        Text.text = playerName + " wins!";
        Text.gameObject.SetActive(true);
        Time.timeScale = 0f;

        AchievementUIController.Instance.AddStat("Win");
        AchievementUIController.Instance.AddGame();
    }
}
