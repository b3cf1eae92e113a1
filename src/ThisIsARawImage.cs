/*
 * Fades a RawImage and its optional child Text. Nothing happens while DecayRate is 0; once it is
 * set, alpha starts moving by DecayRate per second after DecayDelay seconds. A positive rate fades
 * out and a negative rate fades in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThisIsARawImage : MonoBehaviour
{
    [HideInInspector]
    public float DecayRate;
    public float DecayDelay;

    [HideInInspector]
    public bool DestroyWhenFaded = true;

    private RawImage panel;
    private Text text;
    private Color panelColor;
    private Color textColor;
    private float alpha = 1f;
    private float count;

    private void Start()
    {
        panel = GetComponent<RawImage>();
        text = GetComponentInChildren<Text>();

        panelColor = panel.color;
        if (text != null) textColor = text.color;
    }

    private void Update()
    {
        if (DecayRate != 0f)
        {
            count += Time.deltaTime;

            if (count >= DecayDelay)
            {
                alpha -= Time.deltaTime * DecayRate;

                panelColor.a = alpha;
                textColor.a = alpha;
                panel.color = panelColor;
                if (text != null)
                    text.color = textColor;

                // At full fade, the object is either destroyed, or alpha stops at 0 and DecayRate
                // is cleared so the fade waits for a new rate.
                if (alpha <= 0f)
                {
                    if (DestroyWhenFaded)
                    {
                        Destroy(gameObject);
                        return;
                    }
                    else
                    {
                        alpha = 0f;
                        count = 0f;
                        DecayRate = 0f;
                    }
                }
                    
                // When the object is kept, a fade-in stops the same way at full opacity.
                if (!DestroyWhenFaded && alpha > 1f)
                {
                    alpha = 1f;
                    count = 0f;
                    DecayRate = 0f;
                }
            }
        }
    }

    /// <summary>
    /// Restarts the delay at the given alpha; the fade resumes only if DecayRate is nonzero.
    /// </summary>
    public void Reset(float alpha)
    {
        count = 0;
        this.alpha = alpha;
    }
}
