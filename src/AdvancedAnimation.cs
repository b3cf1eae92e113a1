using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loops the local rotation of its object through Steps, eased within each step by Style.
/// </summary>
public class AdvancedAnimation : MonoBehaviour
{
    public List<Vector3> Steps; // Local euler angles of each step
    public float Speed; // Steps per second
    public Style Style;

    [HideInInspector]
    public float Count; // Progress from 0 to 1 within the current step
    [HideInInspector]
    public int NextStep = 1; // The step being moved toward

    private void Update()
    {
        Count += Time.deltaTime * Speed;

        if (Count >= 1)
        {
            // Set back to exactly 0, so a step's start can be caught by comparing with 0.
            Count = 0;
            NextStep = (NextStep + 1) % Steps.Count;
        }

        float eased;
        switch (Style)
        {
            case Style.SinCurve:
                eased = (1 - Mathf.Cos(Count * Mathf.PI)) / 2;
                break;
            case Style.SlowFastCurve:
                eased = Count * Count;
                break;
            case Style.FastSlowCurve:
                eased = 1 - (1 - Count) * (1 - Count);
                break;
            default:
                eased = 0;
                break;
        }

        int from = (NextStep + Steps.Count - 1) % Steps.Count;
        transform.localEulerAngles = Vector3.Lerp(Steps[from], Steps[NextStep], eased);
    }
}
