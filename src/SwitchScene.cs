using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches to a specified scene.
/// </summary>
public class SwitchScene : MonoBehaviour
{
    public SelectMode SelectMode; // The select mode for deeper menu stacks
    public string Target; // The name of the scene to transition to

    public void Change()
    {
        // Resets time scale so a paused scene does not load the next one frozen.
        Time.timeScale = 1f;

        if (SelectMode != null)
        {
            // SelectMode takes precedence over Target; its Mode value indexes ModeScenes.
            SceneManager.LoadScene(SelectMode.ModeScenes[SelectMode.Mode]);
        }
        else
        { 
            SceneManager.LoadScene(Target);
        }

        Time.timeScale = 1f;
    }
}
