/*
 * Shows a tutorial overlay until it is clicked once. The click stores TutorialFinished plus
 * TutorialID as 1, so the overlay destroys itself at every later Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OneTimeTutorial : MonoBehaviour, IPointerClickHandler
{
    public int TutorialID;

    private void Start()
    {
        if (PlayerPrefs.GetInt("TutorialFinished" + TutorialID, 0) == 1)
        {
            Destroy(gameObject);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        PlayerPrefs.SetInt("TutorialFinished" + TutorialID, 1);
        Destroy(gameObject);
    }
}
