/*
 * Cycles sprites for the saved revive mode on all target Images, fading them out and in around
 * each change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RespawnIndicator : MonoBehaviour
{
    public List<Image> Targets;
    public List<SpriteList> RespawnModes;
    public float Speed;

    float count;

    int respawnMode;
    int currentID;

    // Start is called before the first frame update
    void Start()
    {
        UpdateMode();
        // Starting at 1 makes the first Update swap the sprite at once.
        count = 1;
    }

    // Update is called once per frame
    void Update()
    {
        count += Time.deltaTime * Speed;
        if (count >= 1)
        {
            // Subtracting 2 sends count to about -1, so alpha 1 - count² rises from 0 to 1 at
            // count 0 and falls back to 0 at 1; count -0.5 gives 0.75.
            count -= 2;
            if (RespawnModes[respawnMode].Sprites.Count > 1)
            {
                // Picks from one fewer than the sprite count and skips past currentID, so with 3
                // sprites and currentID 1, the results 0 or 1 become 0 or 2 and never repeat.
                int newID = Random.Range(0, RespawnModes[respawnMode].Sprites.Count - 1);
                if (newID >= currentID) newID++;
                currentID = newID;
                foreach (Image image in Targets)
                {
                    image.sprite = RespawnModes[respawnMode].Sprites[newID];
                }
            }
            else
            {
                foreach (Image image in Targets)
                {
                    image.sprite = RespawnModes[respawnMode].Sprites[0];
                }
            }
        }

        foreach (Image image in Targets)
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1 - Mathf.Pow(Mathf.Abs(count), 2));
        }
    }

    public void UpdateMode()
    {
        // The saved ReviveMode indexes RespawnModes directly, so it must fall within that list.
        respawnMode = PlayerPrefs.GetInt("ReviveMode");
    }
}
