/// <summary>
/// Easing styles that set how a value changes over time.
/// </summary>
public enum Style
{
    /// <summary>
    /// Does not change value over time.
    /// </summary>
    None,
    /// <summary>
    /// Changes the value at a sinusoidal rate.
    /// </summary>
    SinCurve,
    /// <summary>
    /// Changes value slowly then speeds up.
    /// </summary>
    SlowFastCurve,
    /// <summary>
    /// Changes value fast then slows down.
    /// </summary>
    FastSlowCurve
}
