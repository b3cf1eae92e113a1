/*
 * Has two roles chosen by UseButton. As a palette swatch, its own Image color is copied to
 * ColorDisplay and saved under "Player N" as #RRGGBBAA. Otherwise it is a randomizer that picks a
 * random opaque color on each click and saves it the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSelector : MonoBehaviour
{
    public int PlayerNum;

    public bool UseButton;
    public Image ColorDisplay;

    private Image image;
    private Color color;

    private void Start()
    {
        if (UseButton)
        {
            color = GetComponent<Image>().color;
            return;
        }

        // With no ColorDisplay this object shows the saved color itself, falling back to opaque
        // black when the pref is missing.
        if (ColorDisplay == null)
        {
            image = GetComponent<Image>();
            ColorUtility.TryParseHtmlString(
                PlayerPrefs.GetString("Player " + PlayerNum, "#000000FF"), 
                out color);
            image.color = color;
        }
    }

    public void Click()
    {
        if (UseButton)
        {
            ColorDisplay.color = color;
            PlayerPrefs.SetString(
                "Player " + PlayerNum, 
                "#" + ColorUtility.ToHtmlStringRGBA(color));
        }
        else
        {
            color = new Color(
                    Random.Range(0, 1f),
                    Random.Range(0, 1f),
                    Random.Range(0, 1f));

            // image is only assigned in Start when ColorDisplay was null, so it decides which
            // Image receives the random color.
            if (image == null) ColorDisplay.color = color;
            else image.color = color;

            PlayerPrefs.SetString(
                "Player " + PlayerNum,
                "#" + ColorUtility.ToHtmlStringRGBA(color));
        }

    }
}
