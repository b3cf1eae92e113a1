using UnityEngine;

using Random = UnityEngine.Random;

/// <summary>
/// Generates aggressive Foxes hostile to players.
/// </summary>
public class FoxGenerator : MonoBehaviour
{
    public GameObject Fox; // The fox to generate
    public Vector2Int FoxAmount = new Vector2Int(17, 25); // Amount of foxes generated
    public float Radius; // The radius of the spawn
    public float Multiplier; // The food multiplier applied to the amount generated

    void Start()
    {
        if (PlayerPrefs.GetInt("UseFoxes", 1) != 1) // If foxes are globally off skip
            return;

        if (Multiplier > 0)
        {
            // The range is half to one and a half times the saved FoxCount, scaled by Multiplier.
            // Example: Multiplier 1 and FoxCount 10 give a range of 5 to 15.
            FoxAmount.x = Mathf.RoundToInt(Multiplier * 0.5f * PlayerPrefs.GetFloat("FoxCount"));
            FoxAmount.y = Mathf.RoundToInt(Multiplier * 1.5f * PlayerPrefs.GetFloat("FoxCount"));
        }

        // The integer Random.Range excludes the upper bound, so y is never produced.
        var amount = Random.Range(FoxAmount.x, FoxAmount.y);

        if (Multiplier != 1) // Set food count to match amount
        {
            // With any multiplier other than 1, the food count follows the number of foxes
            // spawned.
            GameController.Instance.FoodCount = amount;
        }

        for (int i = 0; i < amount; i++)
        {
            var foxGo = Instantiate(Fox);
            // Foxes spawn 10 units up and fall, across a square from 0 to twice Radius in x and z.
            foxGo.transform.position = new Vector3(
                Random.Range(0f, 2 * Radius),
                10,
                Random.Range(0f, 2 * Radius));
            foxGo.SetActive(true);
        }
    }
}
