/*
 * Base for enemies that act on the nearest player. Each frame, Update picks the closest
 * Player-tagged object still alive and calls the subclass's TrueUpdate when that player is within
 * Range or range is unlimited.
 */
using UnityEngine;

public abstract class FollowingAI : EnemyAI
{
    public float Speed;
    public float Range;

    protected bool UnlimitedRange;

    private GameObject[] players;

    protected virtual void Start()
    {
        // Players are found only once, so players spawned later are never tracked.
        players = GameObject.FindGameObjectsWithTag("Player");

        float mod = PlayerPrefs.GetFloat("Difficulty", 1f);
        Speed *= mod;
        Range *= mod;
    }

    private void Update()
    {
        GameObject player = null;
        for (int i = 0; i < players.Length; i++)
        {
            if (players[i] == null)
                continue;

            if (player == null)
                player = players[i];
            else
            {
                if (Vector3.Distance(players[i].transform.position, transform.position) <
                    Vector3.Distance(player.transform.position, transform.position))
                    player = players[i];
            }
        }

        if (player == null)
        {
            // With every player gone, only this component is removed.
            Destroy(this);
            return;
        }

        if (Vector3.Distance(player.transform.position, transform.position) > Range && !UnlimitedRange)
            return;

        TrueUpdate(player);
    }

    protected abstract void TrueUpdate(GameObject player);
    /// <summary>
    /// Linear falloff: Range 10, distance 4 and Volume 0.8 give 0.6 × 0.8 = 0.48.
    /// </summary>
    protected float Get3DVolume(GameObject player) => (Range - Vector3.Distance(player.transform.position, transform.position)) / Range * Volume;
}
