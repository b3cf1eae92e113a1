/*
 * Makes a chair hop toward the nearest player in range. Once it has nearly stopped, it turns flat
 * toward the player, plays a sound, and launches forward at Speed and up at JumpForce. It then
 * waits for its next collision before it may hop again.
 */
using UnityEngine;

public class ChairAI : FollowingAI
{
    public float JumpForce;
    public AudioClip SFX;

    private bool waiting = true;
    private Rigidbody rigidbody;
    private AudioSource audioSource;

    protected override void Start()
    {
        base.Start();

        rigidbody = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();

        transform.Rotate(new Vector3(0, Random.Range(0f, 360f), 0));
    }

    protected override void TrueUpdate(GameObject player)
    {
        if (waiting)
        {
            if (rigidbody.velocity.magnitude < 0.5f)
            {
                audioSource.volume = Get3DVolume(player);
                audioSource.PlayOneShot(SFX);

                transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));
                rigidbody.velocity = new Vector3(transform.forward.x * Speed, JumpForce, transform.forward.z * Speed);

                waiting = false;
            }
        }
    }

    /// <summary>
    /// Any collision, landing included, rearms the hop.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        waiting = true;
    }
}
