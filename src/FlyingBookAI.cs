/*
 * Keeps a book flying straight at Speed and turns it to a random heading on every frame it touches
 * something. It also plays a sound at one point of its animation.
 */
using UnityEngine;

public class FlyingBookAI : FollowingAI
{
    [Header("Range is SoundRange")]
    public AudioClip SFX;
    public AdvancedAnimation Animation;

    private Rigidbody rigidbody;
    private AudioSource audioSource;

    protected override void Start()
    {
        base.Start();
        // Set after base.Start so that TrueUpdate runs at any distance; Range then only scales the
        // sound's volume.
        UnlimitedRange = true;

        rigidbody = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();

        ChangeVelocity();
    }

    protected override void TrueUpdate(GameObject player)
    {
        rigidbody.velocity = transform.forward * Speed;

        if (Animation.Count == 0 && Animation.NextStep == 1)
        {
            audioSource.volume = Get3DVolume(player);
            audioSource.PlayOneShot(SFX);
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        ChangeVelocity();
    }

    private void ChangeVelocity()
    {
        transform.Rotate(new Vector3(0, Random.Range(0f, 360f), 0));
        rigidbody.velocity = transform.forward * Speed;
    }
}
