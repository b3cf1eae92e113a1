/*
 * Builds the room behind a door the first time a player enters its trigger, then adds a Fade
 * component and removes itself.
 */
using UnityEngine;

public class DoorGenerator : MonoBehaviour
{
    public Vector2Int Pos;
    public Vector2Int Direction;
    public int Level;
    public GenerateRoom Generator;

    private bool generated;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Player")
            return;

        if (!generated)
        {
            generated = true;
            Generator.GenerateThisRoom(Pos, Direction, Level);
        }

        Fade fade = gameObject.AddComponent<Fade>();
        fade.expand = true;
        // The fade speed is 5 above difficulty 1, otherwise 2.
        fade.speed = (PlayerPrefs.GetFloat("Difficulty", 1f) > 1f ? 5 : 2);
        Destroy(this);
    }
}
