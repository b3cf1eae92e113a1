using UnityEngine;

/// <summary>
/// Generates grass in the wilds.
/// </summary>
public class GenerateGrass : MonoBehaviour
{
    public int Density; // Spacing of grass
    public float RandomStrength = 0.1f; // The random offset strength for placing grass
    public float MinSize = 0.9f; // The min scale to adjust to
    public float MaxSize = 1.1f; // The max scale to adjust to

    public GameObject[] GrassObjects; // The grass objects to randomize amongst

    private void Awake()
    {
        // Places Density squared pieces of grass on an evenly spaced grid from -0.5 to just under
        // 0.5 in local units. Example: Density 4 gives -0.5, -0.25, 0, 0.25.
        for (int i = 0; i < Density; i++)
        {
            for (int j = 0; j < Density; j++)
            {
                var grassGo = Instantiate(GrassObjects[Random.Range(0, GrassObjects.Length)], transform);
                grassGo.transform.localPosition = new Vector3(
                    (i - Density / 2f) / Density,
                    grassGo.transform.localPosition.y,
                    (j - Density / 2f) / Density);

                // The jitter is only positive, so it shifts the grid toward +x and +z.
                grassGo.transform.localPosition += new Vector3(
                    Random.Range(0f, RandomStrength),
                    0,
                    Random.Range(0f, RandomStrength));

                grassGo.transform.localEulerAngles = new Vector3(
                    grassGo.transform.localEulerAngles.x,
                    Random.Range(0f, 361f),
                    grassGo.transform.localEulerAngles.z);

                // The scale is multiplied, so the prefab's own scale is kept.
                grassGo.transform.localScale *= Random.Range(MinSize, MaxSize);

                grassGo.SetActive(true);
            }
        }
    }
}
