/*
 * Locks a piece of UI in Awake when the saved FeatureCount is below NumRequired. It flips the
 * listed objects, can mask text, grey images and lock music toggles, and then disables every child
 * Selectable. When the count is met, nothing changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FeatureLocked : MonoBehaviour
{
    public int NumRequired;

    public List<GameObject> ToEnableDisable;
    public bool AffectText;
    public bool AffectColor;
    public bool AffectLocked;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("FeatureCount") < NumRequired)
        {
            foreach (GameObject obj in ToEnableDisable)
            {
                // This flips each object's current state rather than forcing one, so objects that
                // start inactive become visible only while the feature is locked.
                obj.SetActive(!obj.activeSelf);
            }

            if (AffectText)
            {
                foreach(Text text in GetComponentsInChildren<Text>())
                {
                    text.text = "???";
                }
            }

            if (AffectColor)
            {
                foreach(Image image in GetComponentsInChildren<Image>())
                {
                    image.color = Color.gray;
                }
            }

            if (AffectLocked)
            {
                foreach(MusicSelectionToggle msT in GetComponentsInChildren<MusicSelectionToggle>())
                {
                    msT.Locked = true;
                }
            }

            foreach(Selectable selectable in GetComponentsInChildren<Selectable>())
            {
                selectable.interactable = false;
            }
        }
    }
}
