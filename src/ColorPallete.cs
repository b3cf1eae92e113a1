/*
 * Opens a color palette above a player's swatch and points every ColorSelector child at that
 * player and swatch. Clicking the same player's swatch again while the palette is open closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorPallete : MonoBehaviour
{
    public RectTransform Indicator;
    public float Distance;
    public GameObject PalleteObject;

    public void SelectPlayer(int playerNum, Image indicator, Vector2 newPos)
    {
        bool wasOpen = true;

        if (PalleteObject.activeSelf == false)
        {
            PalleteObject.SetActive(true);
            Indicator.gameObject.SetActive(true);
            wasOpen = false;
        }

        // Distance lifts the indicator above the swatch position passed in.
        Indicator.anchoredPosition = newPos + new Vector2(0, Distance);

        ColorSelector[] selectors = GetComponentsInChildren<ColorSelector>();

        foreach (ColorSelector colorSelector in selectors)
        {
            // Every selector holds the last chosen player, so reopening for that same player works
            // as a toggle and hides the palette.
            if (wasOpen && colorSelector.PlayerNum == playerNum)
            {
                PalleteObject.SetActive(false);
                Indicator.gameObject.SetActive(false);
            }
            colorSelector.PlayerNum = playerNum;
            colorSelector.ColorDisplay = indicator;
        }
    }
}
