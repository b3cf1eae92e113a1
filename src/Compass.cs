using UnityEngine;

/// <summary>
/// Points toward the win statue as seen from its player's position and facing.
/// </summary>
public class Compass : MonoBehaviour
{
    private Win statue;

    private void Update()
    {
        // The house has no statue until a deep enough room is built, so it is looked for until found.
        if (statue == null)
            statue = FindObjectOfType<Win>();
        if (statue == null)
            return;

        Transform player = transform.root;
        Vector3 direction = statue.transform.position - player.position;
        // Degrees clockwise from the player's facing; the UI turns counter-clockwise about z.
        float angle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg - player.eulerAngles.y;
        transform.localEulerAngles = new Vector3(0, 0, -angle);
    }
}
