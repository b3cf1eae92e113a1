using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls a RawImage's texture continuously, leaving the uvRect size unchanged.
/// </summary>
public class AnimateUI : MonoBehaviour
{
    public float Speed;

    RawImage image;
    float count;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<RawImage>();
    }

    // Update is called once per frame
    void Update()
    {
        // Both axes get the same offset, so the texture drifts diagonally at Speed UV units per
        // second.
        count += Time.deltaTime * Speed;
        image.uvRect = new Rect(count, count, image.uvRect.width, image.uvRect.height);
    }
}
