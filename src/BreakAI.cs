/*
 * Makes an enemy burst apart when the nearest player comes within range. Every descendant,
 * inactive ones included, is detached, flung by physics and left to shrink away. Then this
 * component and the enemy's Rigidbody are removed.
 */
using UnityEngine;

public class BreakAI : FollowingAI
{
    [Header("Speed is Force")]
    public float ShrinkDelay;
    public float ShrinkRate;
    public AudioClip SFX;

    private AudioSource audioSource;

    protected override void Start()
    {
        base.Start();

        // Base Start multiplied Range by the difficulty d, so dividing by d² leaves Range / d; for
        // example, d = 2 turns 4 into 2.
        Range /= Mathf.Pow(PlayerPrefs.GetFloat("Difficulty", 1f), 2);

        audioSource = GetComponent<AudioSource>();
        audioSource.volume = Volume;

        transform.Rotate(new Vector3(0, Random.Range(0f, 360f), 0));
    }

    protected override void TrueUpdate(GameObject player)
    {
        foreach (Transform t in GetComponentsInChildren<Transform>(true))
        {
            if (t == transform)
                continue;

            t.parent = null;
            t.gameObject.AddComponent<Rigidbody>().AddForce(new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f)) * Speed);
            t.gameObject.AddComponent<Shrink>().Set(ShrinkDelay, ShrinkRate);
        }

        audioSource.PlayOneShot(SFX);
        Destroy(this);
        DestroyImmediate(GetComponent<Rigidbody>());
    }
}
