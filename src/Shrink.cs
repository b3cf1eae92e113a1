/*
 * Waits Delay seconds, then shrinks the object linearly to zero over 1 / Rate seconds and destroys
 * it. For example, Delay 2 and Rate 0.5 give half size at 3 s and nothing at 4 s.
 */
using UnityEngine;

public class Shrink : MonoBehaviour
{
    public float Delay;
    public float Rate;

    private Vector3 baseScale;
    private float count;

    private void Start()
    {
        baseScale = transform.localScale;
    }

    private void Update()
    {
        count += Time.deltaTime;

        if (count >= Delay)
        {
            if (1f - ((count - Delay) * Rate) <= 0)
            {
                Destroy(this.gameObject);
                return;
            }
            transform.localScale = baseScale * (1f - ((count - Delay) * Rate));
        }
    }

    public void Set(float delay, float rate)
    {
        Delay = delay;
        Rate = rate;
    }
}
