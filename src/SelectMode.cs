/*
 * Slides between two stacked menus and fades a background while showing the display for the chosen
 * Mode. Start reads the saved PlayMode, adds a non-decaying ThisIsARawImage to Background and
 * parks NextMenu one menu height above. Select and Unselect start a transition that Update
 * animates, swapping the two menu references at the end so the same motion plays in reverse next
 * time. Cancel triggers Unselect only after a Select.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectMode : MonoBehaviour
{
    public int Mode;

    public float TransitionSpeed;

    public GameObject[] Displays;
    public string[] ModeScenes;

    public RectTransform ThisMenu;
    public RectTransform NextMenu;

    public GameObject Background;

    private ThisIsARawImage fade;

    float count;
    /// <summary>
    /// working is true while a slide runs; lastSelect records whether the last transition was
    /// started by Select.
    /// </summary>
    bool working;
    float size;
    bool lastSelect;

    // Start is called before the first frame update
    void Start()
    {
        Mode = PlayerPrefs.GetInt("PlayMode", 0);

        fade = Background.AddComponent<ThisIsARawImage>();
        fade.DecayRate = 0;
        fade.DecayDelay = 0;
        fade.DestroyWhenFaded = false;

        size = ThisMenu.sizeDelta.y;

        NextMenu.anchoredPosition = new Vector2(0, size);
    }

    public void Select()
    {
        // Clearing the selected object drops UI focus before the menus move.
        EventSystem.current.SetSelectedGameObject(null);
        lastSelect = true;
        count = 0;

        for (int i = 0; i < Displays.Length; i++)
        {
            if (i == Mode)
            {
                Displays[i].SetActive(true);
            }
            else
            {
                Displays[i].SetActive(false);
            }
        }

        fade.Reset(1);
        fade.DecayRate = 1;

        working = true;
    }

    public void Unselect()
    {
        EventSystem.current.SetSelectedGameObject(null);
        lastSelect = false;
        count = 0;

        fade.Reset(0);
        fade.DecayRate = -1;

        working = true;
    }

    // 0 to 1 then reverse roles
    // normal slide but without pausing
    void Update()
    {
        if (working)
        {
            count += Time.deltaTime * TransitionSpeed;
            if (count >= 1)
            {
                count = 1;
                working = false;
            }

            // ThisMenu moves from 0 up to one menu height while NextMenu comes down from that
            // height to 0; with count 0.25 and size 400, they sit at 100 and 300.
            ThisMenu.anchoredPosition = new Vector2(0, count) * size;
            NextMenu.anchoredPosition = new Vector2(0, 1 - count) * size;

            if (count >= 1)
            {
                // After the swap the menu now in view is ThisMenu again, so the next transition
                // moves it out.
                RectTransform temp = NextMenu;
                NextMenu = ThisMenu;
                ThisMenu = temp;
            }
        }
        else if (Input.GetButton("Cancel") && lastSelect)
        {
            Unselect();
        }
    }

    public void CheckedNewFeature()
    {
        PlayerPrefs.SetInt("UnlockedNewFeature", 0);
    }
}
