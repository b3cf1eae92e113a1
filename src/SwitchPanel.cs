using UnityEngine;

/// <summary>
/// Switches between UI elements.
/// </summary>
public class SwitchPanel : MonoBehaviour
{
    public GameObject This; // The current panel
    public GameObject Next; // The panel to switch to

    /// <summary>
    /// Switches the panels.
    /// </summary>
    public void Click()
    {
        // The current panel is hidden before the next one is shown; if This and Next are the same
        // object, it ends up active.
        This.SetActive(false);
        Next.SetActive(true);
    }
}
