using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Changes the player pref to a volume setting based on a UI slider.
/// </summary>
public class VolumeSlider : MonoBehaviour
{
    /// <summary>
    /// The type of sound to be changed, used along with the suffixed VolumeString. Typically SFX or BGM.
    /// </summary>
    public string SoundType; 
    public string VolumeString = "Volume"; // The string to be appended to SoundType to define a pref
    public Slider UISlider; // The slider itself
    public Text Indicator; // An indicator for the percentage
    /// <summary>
    /// If the indicator should be a percentage.
    /// </summary>
    public bool Percent; // If the indicator should be a percentage

    private void Start()
    {
        // In percent mode the slider runs ten times the stored value. Example: stored 0.5 shows as
        // 5 on the slider.
        UISlider.value = PlayerPrefs.GetFloat(SoundType + VolumeString) / (Percent ? .1f : 1f);

        if (Indicator != null)
            Indicator.text = "" + UISlider.value * (Percent ? .1f : 1f);
    }

    /// <summary>
    /// Updates the volume preference.
    /// </summary>
    public void UpdateVolume()
    {
        // Dividing on load and multiplying on save keep the pref and the slider consistent with
        // each other.
        PlayerPrefs.SetFloat(SoundType + VolumeString, UISlider.value * (Percent ? .1f : 1f));

        if (Indicator != null)
            Indicator.text = "" + UISlider.value * (Percent ? .1f : 1f);
    }
}
