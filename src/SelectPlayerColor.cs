/*
 * Opens the palette for PlayerNum, passing its own Image as the swatch and its parent's anchored
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPlayerColor : MonoBehaviour
{
    public int PlayerNum;
    public ColorPallete Pallete;

    public void Click()
    {
        Pallete.SelectPlayer(PlayerNum, GetComponent<Image>(), transform.parent.GetComponent<RectTransform>().anchoredPosition);
    }
}
