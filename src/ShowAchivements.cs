using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows all achivements on the achievements menu screen.
/// </summary>
public class ShowAchivements : MonoBehaviour
{
    /// <summary>
    /// The base image that describes an empty achievement.
    /// </summary>
    public Image BaseImage;

    private void Start()
    {
        // Always creates eleven slots, so the AchievementsS, AchievementsT and AchievementsD
        // arrays need at least eleven entries.
        for (int i = 0; i < 11; i++)
        {
            var newImage = Instantiate(BaseImage.gameObject, BaseImage.transform.parent).GetComponent<Image>();
            var rect = newImage.rectTransform;

            // The code for this is mathematical and does not have any sense.
            // Good luck.
            rect.anchoredPosition += new Vector2(
                (i >= 3 && i <= 7 ? 2 : 1) - i % (i >= 3 && i <= 7 ? 5 : 3),
                1 + i / 9 - i / (i >= 5 && i <= 7 ? 5 : 3))
                * newImage.rectTransform.sizeDelta;

            newImage.gameObject.SetActive(true);
            // Picks the first child Image other than the slot itself; the copy must have one.
            var secondImage = new List<Image>(newImage.GetComponentsInChildren<Image>())
                .Find(a => a != newImage);

            // Locked achievements keep the blank base sprite and empty content.
            if (PlayerPrefs.GetInt("Ach" + i, 0) != 0) // Set the image based on sprite, otherwise leave it blank
            {
                secondImage.sprite = AchievementUIController.Instance.AchievementsS[i];
                Debug.Log(AchievementUIController.Instance.AchievementsT[i] + "\r\n" + AchievementUIController.Instance.AchievementsD[i]);
                newImage.gameObject.GetComponent<ShowAchievementData>()
                    .Content = AchievementUIController.Instance.AchievementsT[i] + "\r\n" + AchievementUIController.Instance.AchievementsD[i];
            }
        }
    }
}
