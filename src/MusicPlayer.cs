/*
 * A persistent music player that crossfades between clips picked at random from the list enabled
 * for the current play mode. Awake keeps the first instance across scene loads and loads each
 * mode's index list from PlayerPrefs. Update then reads the music volume and steps the fade every
 * frame. SetMusic starts a fade-out, and PlayMusic swaps the clip at silence and fades back in.
 * UpdateOptions and SetMode edit the lists or change the mode and pick a new track.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public AudioClip[] musics;
    public float FadeTime;

    [HideInInspector]
    public int PlayMode;

    [HideInInspector]
    public List<List<int>> ModesAndMusics;

    private AudioClip ChangeToMusic;
    /// <summary>
    /// Fading is -1 while fading out, 1 while fading in and 0 at full volume; count is the seconds
    /// spent in the current phase.
    /// </summary>
    private int Fading;
    private float BaseVolume;
    private float count;
    /// <summary>
    /// loopCount counts restarts of the current clip; once it reaches a random 2 or 3, rolled at
    /// each restart, another track is picked.
    /// </summary>
    private int loopCount;

    private int CurrentlyPlaying = -1;

    private AudioSource audioSource;

    private static MusicPlayer instance;

    public static MusicPlayer Instance { get { return instance; } }

    void Awake()
    {
        // A later copy destroys its own object and stops, so only the first instance survives and
        // keeps its state.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);

        audioSource = GetComponent<AudioSource>();
        ModesAndMusics = new List<List<int>>();

        // For each mode, init value
        for(int i = 0; i < 3; i++)
        {
            ModesAndMusics.Add(MusicListFromMode(i));
        }
    }

    void Update()
    {
        BaseVolume = PlayerPrefs.GetFloat("MusicVolume");
        PlayMusic();
    }

    void SetMusic(int id)
    {
        // The first track is assigned to the source at once and faded in. Later changes only store
        // the target and fade out, leaving the swap to PlayMusic.
        if (CurrentlyPlaying == -1)
        {
            // Fade up with no delay
            count = 0;
            Fading = 1;
            ChangeToMusic = musics[id];
            audioSource.clip = ChangeToMusic;
            CurrentlyPlaying = id;
        }
        else if (CurrentlyPlaying != id)
        {
            // only set if different
            count = 0;
            Fading = -1;
            ChangeToMusic = musics[id];
            CurrentlyPlaying = id;
        }

    }

    // Fading
    void PlayMusic()
    {
        // Is fully faded in
        if (Fading == 0) audioSource.volume = BaseVolume;

        if (!audioSource.isPlaying)
        {
            audioSource.Play();
            loopCount++;
            // Random.Range with ints excludes the upper bound, so this rolls 2 or 3.
            if (Random.Range(2, 4) <= loopCount)
            {
                UpdateMusic();
            }
            
        }
        if (Fading < 0)
        {
            count += Time.deltaTime;
            // Volume falls linearly; with FadeTime 2 and BaseVolume 1 it is 0.5 after one second.
            audioSource.volume = BaseVolume - count / FadeTime * BaseVolume;
        }
        if (Fading > 0)
        {
            count += Time.deltaTime;
            audioSource.volume = count / FadeTime * BaseVolume;
        }

        // At silence the pending clip replaces the current one and the fade-in phase begins.
        if (audioSource.volume <= 0 && Fading < 0)
        {
            count = 0;
            Fading = 1;
            audioSource.clip = ChangeToMusic;
        }

        if (audioSource.volume >= BaseVolume && Fading > 0)
        {
            count = 0;
            Fading = 0;
        }

        if (audioSource.volume > BaseVolume)
        {
            audioSource.volume = BaseVolume;
        }
    }

    /// <summary>
    /// Reads a ';'-separated index list such as "0;2", defaulting to just the mode's own number.
    /// </summary>
    List<int> MusicListFromMode(int mode)
    {
        // For the mode, new or from PlayerPrefs, set list of music indexes to match music list with true volumes
        string[] stringList = PlayerPrefs.GetString("Musics" + mode, mode.ToString()).Split(';');
        List<int> list = new List<int>();
        foreach (string i in stringList)
        {
            list.Add(int.Parse(i));
        }
        return list;
    }

    public void UpdateMusic()
    {
        // The current track is excluded so a change picks a different clip; if nothing else is
        // enabled, the current one keeps playing.
        List<int> matching = ModesAndMusics[PlayMode].FindAll(a => a != CurrentlyPlaying);
        if (matching.Count > 0)
        {
            SetMusic(matching[Random.Range(0, matching.Count)]);
            loopCount = 0;
        }
    }

    public void UpdateOptions(int playMode, int newOption, bool newState)
    {
        if (!newState)
        {
            ModesAndMusics[playMode].Remove(newOption);
        } else
        {
            ModesAndMusics[playMode].Add(newOption);
        }

        // The updated list is saved right away in the same format that MusicListFromMode reads.
        PlayerPrefs.SetString("Musics" + playMode, string.Join(";", ModesAndMusics[playMode]));

        // When the changed track is the one playing in the active mode, another track is picked.
        if (CurrentlyPlaying == newOption && playMode == PlayMode)
        {
            UpdateMusic();
        }
    }

    public void SetMode(int target)
    {
        PlayMode = target;
        UpdateMusic();
    }

}
