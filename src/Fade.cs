using UnityEngine;

/// <summary>
/// Fades an opened door out, growing it when expand is set, then removes it.
/// </summary>
public class Fade : MonoBehaviour
{
    public bool expand;
    public float speed;

    private Material material;

    private void Start()
    {
        material = GetComponent<Renderer>().material;
    }

    private void Update()
    {
        // Alpha drops by speed per second, so speed 2 clears the door in half a second.
        Color color = material.color;
        color.a -= speed * Time.deltaTime;
        material.color = color;

        if (expand)
            transform.localScale += Vector3.one * speed * Time.deltaTime;

        if (color.a <= 0)
            Destroy(gameObject);
    }
}
