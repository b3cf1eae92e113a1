using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Displays the content of this achievement on click.
/// </summary>
public class ShowAchievementData : MonoBehaviour, IPointerClickHandler
{
    public Text Text; //The text to be changed
    public string Content; // The content to put in the text

    /// <summary>
    /// Shows the stored content on click. It stays empty for locked achievements because Content is
    /// never set for them.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        Text.text = Content;
    }
}
