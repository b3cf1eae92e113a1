using UnityEngine;

/// <summary>
/// The food an agressive fox can steal.
/// </summary>
public class FoxFood : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The food is reported and destroyed before the player is credited; the player must
            // have a Stats component.
            GameController.Instance.FoodTaken();
            Destroy(gameObject);
            collision.gameObject.GetComponent<Stats>().GetFood();
        }
    }
}
