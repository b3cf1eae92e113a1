/*
 * Bobs the object's y scale around its starting value by Height. The phase comes from its starting
 * x + z times Strength, so neighboring objects ripple like a wave.
 */
using UnityEngine;

public class WavelikeScale : MonoBehaviour
{
    public float Strength;
    public float Height;

    private Vector3 Base;
    private float Modifier;

    private void Start()
    {
        Base = gameObject.transform.localScale;
        Modifier = gameObject.transform.position.x + gameObject.transform.position.z;
    }

    private void Update()
    {
        transform.localScale = new Vector3(Base.x, Base.y + Mathf.Sin(Time.fixedTime + Modifier * Strength) * Height, Base.z);
    }
}
