using UnityEngine;

/// <summary>
/// Base of the haunted furniture: gives each enemy the sound volume it plays at.
/// </summary>
public abstract class EnemyAI : MonoBehaviour
{
    /// <summary>
    /// The saved SFXVolume, read when used so a change applies at once.
    /// </summary>
    protected float Volume => PlayerPrefs.GetFloat("SFXVolume");
}
