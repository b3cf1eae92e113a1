/*
 * Ends the game in favor of a player whose object carries a RandomMessage. Otherwise, if the thing
 * that touched has a Mover on itself, a parent or a child, the touch counts toward the "TL" stat.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        RandomMessage message = collision.gameObject.GetComponentInChildren<RandomMessage>(true);

        if (message != null)
        {
            GameController.Instance.Win(message.PlayerName);
        }
        else
        {
            Debug.Log("Something touched");

            Transform search = collision.transform;
            Mover mover = null;
            while (search != null && (mover = search.GetComponent<Mover>()) == null)
            {
                search = search.parent;
            }
            if (mover != null || collision.gameObject.GetComponentInChildren<Mover>() != null)
                AchievementUIController.Instance.AddStat("TL");
        }
    }
}
