using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Establishes the behaviors of the food controlled enemies.
/// </summary>
public class Fox : MonoBehaviour
{
    /// <summary>
    /// The amount of time to wait before switching direction.
    /// </summary>
    public Vector2 Interval = new Vector2(2, 10);
    /// <summary>
    /// Speed to walk at.
    /// </summary>
    public float Speed = 1;
    /// <summary>
    /// The model.
    /// </summary>
    public GameObject Body;
    /// <summary>
    /// The color to change the material to after consuming food.
    /// </summary>
    public Color AltColor = Color.cyan;

    /// <summary>
    /// Position of the win statue.
    /// </summary>
    private Vector3 winPos;
    private Rigidbody rigidbody;

    /// <summary>
    /// The current delay before switching direction.
    /// </summary>
    private float count = 0f;

    /// <summary>
    /// The material to be edited.
    /// </summary>
    private Material material;
    /// <summary>
    /// The start color to revert to.
    /// </summary>
    private Color defaultColor;

    private void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
        var win = FindObjectOfType<Win>().gameObject;

        // The statue position is cached once, so it is never updated if the statue moves.
        winPos = win.transform.position;

        // Tints the second material on the body; the model needs at least two materials.
        material = Body.GetComponent<MeshRenderer>().materials[1];
        defaultColor = material.color;
    }

    private void Update()
    {
        // Walks along its local right axis and keeps vertical velocity so gravity still applies.
        rigidbody.velocity = new Vector3(transform.right.x * Speed, rigidbody.velocity.y, transform.right.z * Speed);

        count -= Time.deltaTime;
        if (count <= 0) // Randomness. After a specified amount of time pick a new random direction.
        {
            // Going back to the default color marks the end of both a wander and a run toward the
            // statue.
            material.color = defaultColor;
            count = Random.Range(Interval.x, Interval.y);
            // Looks at a random offset of up to one unit in x and z. The offset uses local
            // coordinates while LookAt expects a world point.
            transform.LookAt(new Vector3(transform.localPosition.x + Random.Range(-1, 1f),
                transform.localPosition.y,
                transform.localPosition.z + Random.Range(-1, 1f)));
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            var stats = collision.gameObject.GetComponent<Stats>();

            if (stats != null && stats.HasFood)
            {
                stats.UseFood();
                // Holding this count keeps the fox on its path to the statue before it wanders
                // again.
                count = 5; // Head towards statue for five seconds
                transform.LookAt(winPos);
                Vector3 turn = transform.localEulerAngles;
                // Movement follows transform.right, so the fox is turned 90 degrees after LookAt
                // to make right point at the statue.
                turn.y -= 90;
                transform.localEulerAngles = turn;
                material.color = AltColor;
            }
        }
    }
}
