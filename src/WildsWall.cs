using UnityEngine;

/// <summary>
/// Generates walls in the wilds to prevent players from falling off the map.
/// </summary>
public class WildsWall : MonoBehaviour
{
    public Vector2 Mod;

    private void Start()
    {
        // Uses the same WildsSize pref as the map so the walls match its extent.
        int size = (int)PlayerPrefs.GetFloat("WildsSize");

        // Mod is 0 or 1 on each axis to pick the side. Example: size 21 with Mod.x 1 gives 200 -
        // (-5.5) = 205.5, and Mod.x 0 gives -5.5.
        transform.localPosition = new Vector3(
            10 * (size - 1) * (Mod.x) - 11f * (0.5f - Mod.x),
            0,
            10 * (size - 1) * (Mod.y) - 11f * (0.5f - Mod.y));
    }
}
