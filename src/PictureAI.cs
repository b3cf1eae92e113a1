/*
 * Makes a picture's hand shoot out and back when a player enters its trigger. count climbs from 0
 * to 1 at Speed per second, then falls back to 0. The hand's z scale follows count squared, which
 * eases the motion.
 */
using UnityEngine;

public class PictureAI : EnemyAI
{
    public GameObject Hand;
    public float Speed;
    public AudioClip SFX;

    private bool extending;
    private Vector3 scale = Vector3.one;
    private float count;

    private AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();

        audioSource.volume = Volume;

        float mod = PlayerPrefs.GetFloat("Difficulty", 1f);
        Speed *= mod;
    }

    private void OnTriggerEnter(Collider other)
    {
        // A new strike can start only once the hand is fully back, with count clamped to exactly
        // 0.
        if (other.tag == "Player" && !extending && count == 0)
        {
            extending = true;
            audioSource.PlayOneShot(SFX);
        }
    }

    private void Update()
    {
        if (extending || count >= 0)
        {
            count += Time.deltaTime * (extending ? 1 : -1) * Speed;

            if (count >= 1)
            {
                count = 1;
                extending = false;
            }

            if (count <= 0)
            {
                count = 0;
            }

            scale.z = Mathf.Pow(count, 2);
            Hand.transform.localScale = scale;
        }
    }
}
