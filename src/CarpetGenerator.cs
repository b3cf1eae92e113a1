/*
 * Scatters a random number of copies of the Carpet template around this object, each randomly
 * sized, colored and turned, then moves them under Parent.
 */
using UnityEngine;

public class CarpetGenerator : MonoBehaviour
{
    public GameObject Carpet;
    public Transform Parent;
    public Vector2Int AmountRange;
    public Vector2 PosModifier;
    public Vector2 MinSize;
    public Vector2 MaxSize;
    public bool Rotate = true;
    public bool SwitchZY;

    private void Start()
    {
        // Int Random.Range excludes its upper bound, so the +1 makes AmountRange.y reachable.
        int amount = Random.Range(AmountRange.x, AmountRange.y + 1);
        for (int i = 0; i < amount; i++)
        {
            GameObject temp = Instantiate(Carpet);
            if (Rotate)
                temp.transform.localEulerAngles = new Vector3(-90f, 0f, Random.Range(0f, 360f));
            temp.transform.localScale = new Vector3(Random.Range(MinSize.x, MaxSize.x), temp.transform.localScale.y, Random.Range(MinSize.y, MaxSize.y));
            try
            {
                // Clones without a Renderer keep their color, because the exception is swallowed.
                temp.GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
            }
            catch { }
            temp.SetActive(true);
            // Parenting here first makes localPosition an offset from this object. Dividing by i +
            // 1 pulls later carpets toward its center; the fourth, for example, lands within a
            // quarter of PosModifier.
            temp.transform.parent = transform;
            if (SwitchZY)
                temp.transform.localPosition = new Vector3(Random.Range(-PosModifier.x, PosModifier.x), Random.Range(-PosModifier.y, PosModifier.y), 0) / (i + 1f);
            else
                temp.transform.localPosition = new Vector3(Random.Range(-PosModifier.x, PosModifier.x), 0, Random.Range(-PosModifier.y, PosModifier.y)) / (i + 1f);
            // Lifts each carpet to the template's world height; reparenting to Parent keeps this
            // world position.
            temp.transform.position += new Vector3(0, Carpet.transform.position.y, 0);
            temp.transform.parent = Parent;
        }
    }
}
