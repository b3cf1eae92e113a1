using UnityEngine;

/// <summary>
/// Moves, turns and jumps its player from the input names of that player.
/// </summary>
public class Mover : MonoBehaviour
{
    public GameObject ObjectToMove;
    public float Speed;
    public float JumpForce;
    public float TurnSpeed; // Degrees per second at full Camera axis

    [HideInInspector]
    public string KeyNameModifier; // "1", "2"... for keyboards and "1C", "2C"... for controllers

    private Rigidbody rigidbody;

    private void Start()
    {
        rigidbody = ObjectToMove.GetComponent<Rigidbody>();
    }

    private void Update()
    {
        Transform player = ObjectToMove.transform;

        // Movement is relative to the way the player faces; the fall speed is kept unless jumping.
        Vector3 velocity = (player.right * Input.GetAxis("Horizontal" + KeyNameModifier)
            + player.forward * Input.GetAxis("Vertical" + KeyNameModifier)) * Speed;
        velocity.y = Input.GetButtonDown("Jump" + KeyNameModifier) ? JumpForce : rigidbody.velocity.y;
        rigidbody.velocity = velocity;

        player.Rotate(new Vector3(0, Input.GetAxis("Camera" + KeyNameModifier) * TurnSpeed * Time.deltaTime, 0));
    }
}
