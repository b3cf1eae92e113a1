/*
 * Seeds default settings in Awake on first run, using UseFoxes as the marker that the defaults
 * have been written.
 */
using UnityEngine;

// Sets PlayerPrefs if they don't exist yet
public class InitPlayerPrefs : MonoBehaviour
{
    void Awake()
    {
        if (!PlayerPrefs.HasKey("UseFoxes"))
        {
            PlayerPrefs.SetInt("UseFoxes", 1);
            PlayerPrefs.SetInt("UltraHighQuality", 0);
            PlayerPrefs.SetFloat("MusicVolume", 1);
            PlayerPrefs.SetFloat("SFXVolume", 1);
            PlayerPrefs.SetFloat("FoxCount", 11);
            PlayerPrefs.SetFloat("WildsSize", 21);
            PlayerPrefs.SetFloat("Difficulty", 1);

            for (int i = 1; i <= 4; i++)
            {
                PlayerPrefs.SetString("Player " + i, "#00FF00FF");
            }
        }

        // ReviveMode is checked on its own, so saves that already hold the other defaults still
        // receive it.
        if (!PlayerPrefs.HasKey("ReviveMode"))
        {
            PlayerPrefs.SetInt("ReviveMode", 2);
        }
    }
}
