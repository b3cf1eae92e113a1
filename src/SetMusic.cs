using UnityEngine;

/// <summary>
/// Starts music on a set mode.
/// </summary>
public class SetMusic : MonoBehaviour
{
    public int PlayMode; // The mode to set the music to

    private void Start()
    {
        // Relies on MusicPlayer.Instance already existing when this Start runs.
        MusicPlayer.Instance.SetMode(PlayMode);
    }
}
