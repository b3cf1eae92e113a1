/*
 * Turns the object about its local z axis by a random multiple of PossibleDegrees below 360.
 */
using UnityEngine;

public class PitfallRotator : MonoBehaviour
{
    public float PossibleDegrees;

    private void Start()
    {
        transform.localEulerAngles = new Vector3(0, 0, PossibleDegrees * Random.Range(0, (int)(360 / PossibleDegrees)));
    }
}
