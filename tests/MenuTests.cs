/*
 * Drives the menu, settings and achievement components through the test engine and checks what
 * they store in PlayerPrefs and what they show or spawn. Most tests build components by hand with
 * Add, Make and hand-set fields, then call Run before invoking handlers directly; others load the
 * real "Menu", "House" or "Wilds" scenes. Time only advances through Engine.Step or Play.
 * PlayerPrefs is the state that links one component to another, for example a saved name or colour
 * being read back by players made with Spawn. Engine.Reset is called inside tests whenever a
 * second run must start from empty prefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartPlaysEachModeToAWin()
    {
        // Mode "0" is expected to load the House scene and "1" the Wilds scene.
        foreach (string mode in new[] { "0", "1" })
        {
            // Prefs are cleared before each mode, so the win counter is expected to read 1 after
            // each game rather than 2 after the second.
            Engine.Reset();
            Assert.Equal(0, Program.Main(new[] { mode }));
            Assert.Equal(mode == "0" ? "House" : "Wilds", SceneManager.GetActiveScene().name);
            Assert.Equal("Player 1 wins!", GameController.Instance.Text.text);
            Assert.Equal(1, PlayerPrefs.GetInt("StatWin"));
        }
    }

    [Fact]
    public void FirstRunDefaultsAreWrittenOnce()
    {
        // First run on empty prefs: every default is written, including a player colour of opaque
        // green and ReviveMode 2.
        Run(Add<InitPlayerPrefs>());
        Assert.Equal(1, PlayerPrefs.GetInt("UseFoxes"));
        // The fallback of 5 makes sure UltraHighQuality was really written as 0 and is not merely
        // missing.
        Assert.Equal(0, PlayerPrefs.GetInt("UltraHighQuality", 5));
        Assert.Equal(new[] { 1f, 1f, 11f, 21f, 1f }, new[] { "MusicVolume", "SFXVolume", "FoxCount", "WildsSize", "Difficulty" }.Select(k => PlayerPrefs.GetFloat(k)));
        Assert.Equal("#00FF00FF", PlayerPrefs.GetString("Player 4"));
        Assert.Equal(2, PlayerPrefs.GetInt("ReviveMode"));

        // Second run with some keys already present. The existing values must survive. WildsSize
        // must stay unwritten while ReviveMode is still set.
        Engine.Reset();
        PlayerPrefs.SetInt("UseFoxes", 0);
        PlayerPrefs.SetFloat("FoxCount", 3);
        Run(Add<InitPlayerPrefs>());
        Assert.Equal(0, PlayerPrefs.GetInt("UseFoxes"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("FoxCount"));
        Assert.False(PlayerPrefs.HasKey("WildsSize"));
        Assert.Equal(2, PlayerPrefs.GetInt("ReviveMode"));
    }

    [Fact]
    public void VolumeSliderShowsAndSavesInPercent()
    {
        // With Percent on, the slider works in tenths. A saved 0.5 shows as slider value 5, and a
        // slider value of 8 is saved back as 0.8. The label always shows the stored fraction.
        PlayerPrefs.SetFloat("MusicVolume", 0.5f);
        var volume = Add<VolumeSlider>();
        volume.SoundType = "Music";
        volume.Percent = true;
        volume.UISlider = volume.gameObject.AddComponent<Slider>();
        volume.Indicator = Add<Text>(volume.gameObject);
        Run(volume);
        Assert.Equal(5f, volume.UISlider.value, 4);
        Assert.Equal("0.5", volume.Indicator.text);

        volume.UISlider.value = 8;
        volume.UpdateVolume();
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("MusicVolume"), 4);
        Assert.Equal("0.8", volume.Indicator.text);
    }

    [Fact]
    public void SetIntPrefSetsOrSwitches()
    {
        PlayerPrefs.SetInt("UseFoxes", 1);
        var button = Add<SetIntPref>();
        // Switch mode flips the stored value between 1 and 0 and ignores NewValue. Indicators[0]
        // is expected for a stored 1 and Indicators[1] for a stored 0.
        button.mode = Mode.Switch;
        button.PrefName = "UseFoxes";
        button.NewValue = 1;
        button.Indicators = new[] { new Sprite(), new Sprite() };
        button.DisplayImage = button.gameObject.AddComponent<Image>();
        button.Display = Add<Text>(button.gameObject);
        Run(button);
        Assert.Same(button.Indicators[0], button.DisplayImage.sprite);

        button.Set();
        Assert.Equal(0, PlayerPrefs.GetInt("UseFoxes"));
        Assert.Equal("0", button.Display.text);
        Assert.Same(button.Indicators[1], button.DisplayImage.sprite);
        button.Set();
        Assert.Equal(1, PlayerPrefs.GetInt("UseFoxes"));

        // Set mode writes NewValue every time, so two calls still leave 7.
        button.mode = Mode.Set;
        button.NewValue = 7;
        button.Set();
        button.Set();
        Assert.Equal(7, PlayerPrefs.GetInt("UseFoxes"));
    }

    [Fact]
    public void ModeDropdownShowsSavesAndSetsMode()
    {
        // The saved PlayMode must reach both the dropdown and the SelectMode it drives, and a
        // change must update both again.
        PlayerPrefs.SetInt("PlayMode", 1);
        Load("Menu");
        var selector = Object.FindObjectOfType<SelectModeSelector>();
        var dropdown = selector.GetComponent<Dropdown>();
        Assert.Equal(1, dropdown.value);
        Assert.Equal(1, selector.SelectMode.Mode);

        dropdown.value = 0;
        selector.Change();
        Assert.Equal(0, PlayerPrefs.GetInt("PlayMode"));
        Assert.Equal(0, selector.SelectMode.Mode);
    }

    [Fact]
    public void SavedPlayerNameIsUsedInGame()
    {
        // The field starts with the saved name. After Change, the player at index 1 takes the new
        // name in its message component and its stats label. The player at index 0 keeps the
        // default "Player 1".
        PlayerPrefs.SetString("PlayerName1", "Bo");
        var name = Add<ChangePlayerPref>();
        name.PrefName = "PlayerName1";
        name.PrefInputField = name.gameObject.AddComponent<InputField>();
        Run(name);
        Assert.Equal("Bo", name.PrefInputField.text);

        name.PrefInputField.text = "Ann";
        name.Change();
        GameObject[] players = Spawn(2);
        Assert.Equal("Ann", players[1].GetComponentInChildren<RandomMessage>().PlayerName);
        Assert.Equal("Ann", players[1].GetComponent<Stats>().NameUI.text);
        Assert.Equal("Player 1", players[0].GetComponent<Stats>().NameUI.text);
    }

    [Fact]
    public void EnemyToggledOffIsLeftOut()
    {
        var toggle = Add<EnemyToggle>();
        toggle.ModeID = 1;
        toggle.EnemyID = 2;
        toggle.Toggle = toggle.gameObject.AddComponent<Toggle>();
        // With no saved entry the toggle starts on. Unchecking it stores 0 under the key
        // "ModeID:EnemyID", here "1:2".
        Run(toggle);
        Assert.True(toggle.Toggle.isOn);
        toggle.Toggle.isOn = false;
        toggle.ToggleAction();
        Assert.Equal(0, PlayerPrefs.GetInt("1:2"));

        PlayerPrefs.SetInt("1:0", 0);
        var map = Add<GenerateMap>();
        map.Size = 4;
        // Three tile prefabs are given. After Run the map is expected to keep only the first two,
        // and a Size of 4 is expected to lay out 4 × 4 = 16 tile objects.
        List<GameObject> tiles = Enumerable.Range(0, 3).Select(i => Program.Make("Tile " + i)).ToList();
        map.Tiles = tiles.ToList();
        Run(map);
        Assert.Equal(tiles.Take(2), map.Tiles);
        Assert.Equal(16, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("Tile")));

        Engine.Reset();
        // In the real scenes, storing 0 under "0:0" is expected to leave the House room with only
        // the "Floor" option.
        PlayerPrefs.SetInt("0:0", 0);
        Load("Menu");
        Load("House");
        Assert.Equal(new[] { "Floor" }, Object.FindObjectOfType<GenerateRoom>().PossibleFloors.Select(f => f.name));
    }

    /// <summary>
    /// Builds one music toggle per id from 0 to count − 1, each with its own Toggle. The tests call
    /// Run on them afterwards.
    /// </summary>
    private static MusicSelectionToggle[] MusicToggles(int count) => Enumerable.Range(0, count).Select(id =>
    {
        var toggle = Add<MusicSelectionToggle>();
        toggle.MusicID = id;
        toggle.Toggle = toggle.gameObject.AddComponent<Toggle>();
        return toggle;
    }).ToArray();

    [Fact]
    public void MusicTogglesEditTheModeList()
    {
        // The saved list "0;2" is expected to switch on toggles 0 and 2 only.
        PlayerPrefs.SetString("Musics0", "0;2");
        Load("Menu");
        MusicSelectionToggle[] toggles = MusicToggles(3);
        Run(toggles);
        Assert.Equal(new[] { true, false, true }, toggles.Select(t => t.Toggle.isOn));

        // Switching a track on appends its id to the end of the list, so "0;2" becomes "0;2;1".
        toggles[1].Toggle.isOn = true;
        toggles[1].ToggleAction();
        Assert.Equal("0;2;1", PlayerPrefs.GetString("Musics0"));
        foreach (MusicSelectionToggle toggle in toggles.Where(t => t.MusicID != 1))
        {
            toggle.Toggle.isOn = false;
            toggle.ToggleAction();
        }
        // After the other tracks are removed, one frame passes. Then the last remaining toggle
        // must be locked so the list cannot become empty, while removed toggles stay clickable.
        Engine.Step(Frame);
        Assert.Equal("1", PlayerPrefs.GetString("Musics0"));
        Assert.False(toggles[1].Toggle.interactable);
        Assert.True(toggles[0].Toggle.interactable);
    }

    [Fact]
    public void PlayerButtonShowsThatManyPlayers()
    {
        var players = Add<NumPlayersController>();
        // Four player slots, each holding one active part. A click on button 2 keeps slots 0 and 1
        // shown, hides slots 2 and 3, and saves 2 as the player count.
        players.Players = Enumerable.Range(0, 4).Select(i => new PlayerSelectionParts { Parts = new List<GameObject> { Make(players.gameObject) } }).ToList();
        var button = Add<PlayerButton>();
        button.PlayerID = 2;
        button.NumPlayersController = players;
        Run(players, button);
        Assert.All(players.Players, p => Assert.True(p.Parts[0].activeSelf));

        button.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(2, PlayerPrefs.GetInt("NumberOfPlayers"));
        Assert.Equal(new[] { true, true, false, false }, players.Players.Select(p => p.Parts[0].activeSelf));
    }

    /// <summary>
    /// Builds a palette whose object starts hidden, holding two selectors. The first uses a fixed
    /// red swatch. The second has no colour set and is the one whose click is expected to give a
    /// colour other than red.
    /// </summary>
    private static (ColorPallete, ColorSelector, ColorSelector) Pallete()
    {
        var pallete = Add<ColorPallete>();
        pallete.Distance = 10;
        pallete.PalleteObject = Make(pallete.gameObject);
        pallete.PalleteObject.SetActive(false);
        pallete.Indicator = (RectTransform)Make(pallete.gameObject).transform;
        var swatch = Add<ColorSelector>(pallete.PalleteObject);
        swatch.UseButton = true;
        swatch.gameObject.AddComponent<Image>().color = Color.red;
        var random = Add<ColorSelector>(pallete.PalleteObject);
        random.gameObject.AddComponent<Image>();
        return (pallete, swatch, random);
    }

    /// <summary>
    /// The button's parent is placed at x = player × 100. With the palette Distance of 10, the
    /// expected indicator position for player n is (n × 100, 10).
    /// </summary>
    private static SelectPlayerColor PlayerColor(ColorPallete pallete, int player)
    {
        var button = Add<SelectPlayerColor>(Make());
        button.PlayerNum = player;
        button.Pallete = pallete;
        button.gameObject.AddComponent<Image>();
        ((RectTransform)button.transform.parent).anchoredPosition = new Vector2(player * 100, 0);
        return button;
    }

    [Fact]
    public void ChosenColourIsSavedAndWornInGame()
    {
        var (pallete, swatch, random) = Pallete();
        SelectPlayerColor button = PlayerColor(pallete, 2);
        Run(pallete, button);
        // Opening the palette, stepping a frame, then picking the swatch must save red as the RGBA
        // hex string "#FF0000FF". It must also tint the button and the renderer of the player at
        // index 1 spawned afterwards.
        button.Click();
        Engine.Step(Frame);
        swatch.Click();
        Assert.Equal("#FF0000FF", PlayerPrefs.GetString("Player 2"));
        Assert.Equal(Color.red, button.GetComponent<Image>().color);
        Assert.Equal(Color.red, Spawn(2)[1].GetComponent<Renderer>().material.color);

        // A click on the second selector must save a non-red colour, and the button must show
        // exactly the saved value when written back as RGBA hex.
        random.Click();
        ColorUtility.TryParseHtmlString(PlayerPrefs.GetString("Player 2"), out Color saved);
        Assert.NotEqual(Color.red, saved);
        Assert.Equal(PlayerPrefs.GetString("Player 2"), "#" + ColorUtility.ToHtmlStringRGBA(button.GetComponent<Image>().color));
    }

    [Fact]
    public void ColorPalleteOpensRetargetsAndCloses()
    {
        var (pallete, swatch, _) = Pallete();
        SelectPlayerColor first = PlayerColor(pallete, 1), second = PlayerColor(pallete, 3);
        Run(pallete, first, second);
        // Player 1's button opens the palette and moves the indicator to (1 × 100, 10) = (100,
        // 10).
        first.Click();
        Assert.True(pallete.PalleteObject.activeSelf);
        Assert.Equal(new Vector2(100, 10), pallete.Indicator.anchoredPosition);

        // Clicking another player's button while the palette is open keeps it open. The swatch is
        // retargeted to player 3 and that button's Image, and the indicator moves to (300, 10).
        second.Click();
        Assert.True(pallete.PalleteObject.activeSelf);
        Assert.Equal(3, swatch.PlayerNum);
        Assert.Same(second.GetComponent<Image>(), swatch.ColorDisplay);
        Assert.Equal(new Vector2(300, 10), pallete.Indicator.anchoredPosition);

        // Clicking the same button a second time hides both the palette and its indicator.
        second.Click();
        Assert.False(pallete.PalleteObject.activeSelf);
        Assert.False(pallete.Indicator.gameObject.activeSelf);
    }

    [Fact]
    public void ControlsShowKeysOfEachShownPlayer()
    {
        // Three players, with player 2 set to a controller. Only the first three panels should
        // show, and the second one should show its controller panel instead of the keyboard panel.
        PlayerPrefs.SetInt("NumberOfPlayers", 3);
        PlayerPrefs.SetInt("P2Controller", 1);
        var controls = Add<ControlsUIController>();
        controls.Display = controls.gameObject.AddComponent<Text>();
        controls.UpdateControlsUIs = Enumerable.Range(1, 4).Select(n =>
        {
            var ui = Add<UpdateControlsUI>(controls.gameObject);
            ui.BaseNum = n;
            ui.ControllerPanel = Make(ui.gameObject);
            ui.KeyboardPanel = Make(ui.gameObject);
            // All six labels of a panel are one shared Text, so each label assertion reads what
            // the component writes into that shared Text.
            ui.Up = ui.Down = ui.Left = ui.Right = ui.Jump = ui.Camera = ui.gameObject.AddComponent<Text>();
            ui.UpKeys = ui.DownKeys = ui.LeftKeys = ui.RightKeys = ui.JumpKeys = ui.CameraKeys = new[] { "Keys 1", "Keys 2", "Keys 3" };
            return ui;
        }).ToArray();
        Run(controls);

        // The first click shows the panels and changes the button text to "Hide controls". A
        // second click hides all four panels again.
        controls.Click();
        UpdateControlsUI[] uis = controls.UpdateControlsUIs;
        Assert.Equal("Hide controls", controls.Display.text);
        Assert.Equal(new[] { true, true, true, false }, uis.Select(u => u.gameObject.activeSelf));
        Assert.Equal("Keys 1", uis[0].Up.text);
        Assert.Equal("Keys 2", uis[2].Camera.text);
        Assert.True(uis[1].ControllerPanel.activeSelf);
        Assert.False(uis[1].KeyboardPanel.activeSelf);

        controls.Click();
        Assert.Equal("Show controls", controls.Display.text);
        Assert.All(uis, u => Assert.False(u.gameObject.activeSelf));
    }

    [Fact]
    public void SelectSlidesToTheModeMenuAndCancelSlidesBack()
    {
        PlayerPrefs.SetInt("PlayMode", 1);
        PlayerPrefs.SetInt("UnlockedNewFeature", 1);
        Load("Menu");
        var select = Object.FindObjectOfType<SelectMode>();
        RectTransform menu = select.ThisMenu, next = select.NextMenu;
        var background = select.Background.GetComponent<RawImage>();

        // After 1.2 seconds the menu has slid up by 1080 and the mode menu sits at 0. The
        // background has faded out, and only the second of the two displays is shown.
        select.Select();
        Play(1.2f);
        Assert.Equal(new[] { false, true }, select.Displays.Select(d => d.activeSelf));
        Assert.Equal(1080, menu.anchoredPosition.y);
        Assert.Equal(0, next.anchoredPosition.y);
        Assert.True(background.color.a <= 0);

        // Holding Cancel is expected to reverse the slide and fade the background back in within
        // another 1.2 seconds.
        Input.SetButton("Cancel", true);
        Play(1.2f);
        Assert.Equal(0, menu.anchoredPosition.y);
        Assert.Equal(1080, next.anchoredPosition.y);
        Assert.True(background.color.a >= 1);

        // Checking the new feature clears the flag. The fallback of 1 proves a 0 was actually
        // stored.
        select.CheckedNewFeature();
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedNewFeature", 1));
    }

    [Fact]
    public void PanelsScenesAndQuit()
    {
        var panels = Add<SwitchPanel>();
        panels.This = Make(panels.gameObject);
        panels.Next = Make(panels.gameObject);
        panels.Next.SetActive(false);
        Run(panels);
        // The panel switch hides This and shows Next.
        panels.Click();
        Assert.False(panels.This.activeSelf);
        Assert.True(panels.Next.activeSelf);

        var change = Add<SwitchScene>();
        change.Target = "Credits";
        Run(change);
        // Changing scene must reset a paused time scale to 1. It must also destroy the switcher's
        // own object, which then compares equal to null.
        Time.timeScale = 0;
        change.Change();
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Assert.True(change == null);

        Load("Menu");
        // Drops any registered scene-loaded handlers before the next load.
        SceneManager.sceneLoaded = null;
        // The menu's scene button must follow the selected mode, and mode 1 leads to Wilds.
        Object.FindObjectOfType<SelectMode>().Mode = 1;
        Object.FindObjectOfType<SwitchScene>().Change();
        Assert.Equal("Wilds", SceneManager.GetActiveScene().name);

        bool quit = false;
        Application.quitting += () => quit = true;
        // Exit is expected to raise Application.quitting.
        Add<Exit>().Quit();
        Assert.True(quit);
    }

    [Fact]
    public void MusicFadesBetweenTracksOfTheMode()
    {
        // The list "1;2" is expected to start with track 2 at the saved volume of 0.5 once 1.1
        // seconds have passed.
        PlayerPrefs.SetString("Musics1", "1;2");
        Load("Menu");
        PlayerPrefs.SetFloat("MusicVolume", 0.5f);
        MusicPlayer music = MusicPlayer.Instance;
        var source = music.GetComponent<AudioSource>();
        Play(1.1f);
        Assert.Same(music.musics[2], source.clip);
        Assert.Equal(0.5f, source.volume);

        SceneManager.sceneLoaded = null;
        SceneManager.LoadScene("Wilds");
        // A second MusicPlayer appearing in the new scene must destroy itself and leave the first
        // as the instance, with its music still playing.
        var copy = Add<MusicPlayer>();
        copy.gameObject.AddComponent<AudioSource>();
        var setMusic = Add<SetMusic>();
        setMusic.PlayMode = 1;
        Run(copy, setMusic);
        Assert.True(copy == null);
        Assert.Same(music, MusicPlayer.Instance);
        Assert.True(source.isPlaying);

        // Mode 1's SetMusic makes the player fade out. Half a second in, the volume is between 0.2
        // and 0.3, and the track changes to musics[1] while the source is stopped.
        Play(0.5f);
        Assert.InRange(source.volume, 0.2f, 0.3f);
        while (source.clip != music.musics[1])
            Engine.Step(Frame);
        Assert.False(source.isPlaying);
        // After the fade back in, volume returns to the saved 0.5. From then on it follows changes
        // to the MusicVolume pref within one frame.
        Play(1.1f);
        Assert.Equal(0.5f, source.volume);
        PlayerPrefs.SetFloat("MusicVolume", 0.2f);
        Engine.Step(Frame);
        Assert.Equal(0.2f, source.volume);

        // The test expects musics[1] to still be playing after 1.5 track lengths, and musics[2]
        // after a further 0.6 lengths.
        Play(1.5f * music.musics[1].length);
        Assert.Same(music.musics[1], source.clip);
        Play(0.6f * music.musics[1].length);
        Assert.Same(music.musics[2], source.clip);
    }

    [Fact]
    public void AchievementPopsUpOnceAndFeaturesUnlock()
    {
        Load("Menu");
        AchievementUIController achievements = AchievementUIController.Instance;
        PlayerPrefs.SetInt("StatWin", 1);
        // Time is paused, yet the popup is still expected to animate. It grows in under a second,
        // stays full at 1, and shrinks to 0 after another half second. The win achievement is
        // stored once under "Ach0" and counted once.
        Time.timeScale = 0;
        Play(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Ach0"));
        Assert.Equal("Achievment unlocked!\r\nWinner", achievements.Text.text);
        Assert.InRange(achievements.Panel.rectTransform.localScale.x, 0.1f, 0.9f);
        Play(1);
        Assert.Equal(1, achievements.Panel.rectTransform.localScale.x);
        Play(0.5f);
        Assert.Equal(0, achievements.Panel.rectTransform.localScale.x);
        Play(1);
        Assert.Equal(1, PlayerPrefs.GetInt("AchievmentCount"));
        Assert.Equal(0, achievements.Panel.rectTransform.localScale.x);

        // With the default targets, one added game is expected to unlock the first feature, raise
        // its flag and show its popup.
        achievements.AddGame();
        Assert.Equal(1, PlayerPrefs.GetInt("FeatureCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedNewFeature"));
        Play(0.1f);
        Assert.Equal("Feature unlocked!\r\nWilds size", achievements.Text.text);
    }

    [Fact]
    public void FeaturesUnlockAtTheNextTargetOfGamesOrAchievements()
    {
        Load("Menu");
        AchievementUIController achievements = AchievementUIController.Instance;
        // A target of 2 games means a single added game unlocks nothing. After the three stats are
        // added and a frame passes, one feature is unlocked and the game count reads 2.
        achievements.GameCountTarget = 2;
        achievements.AddGame();
        Assert.Equal(0, PlayerPrefs.GetInt("FeatureCount"));

        foreach (string stat in new[] { "TE", "TL", "MM" })
            achievements.AddStat(stat);
        Engine.Step(Frame);
        Assert.Equal(1, PlayerPrefs.GetInt("FeatureCount"));
        Assert.Equal(2, PlayerPrefs.GetInt("NumGames"));

        // Two more games are expected to unlock a second feature, with the achievement count at 6.
        achievements.AddGame();
        achievements.AddGame();
        Assert.Equal(2, PlayerPrefs.GetInt("FeatureCount"));
        Assert.Equal(6, PlayerPrefs.GetInt("AchievmentCount"));
        // Clearing the flag by hand and then reaching a third feature is expected to leave the
        // flag at 0.
        PlayerPrefs.SetInt("UnlockedNewFeature", 0);
        achievements.AddGame();
        achievements.AddGame();
        Assert.Equal(3, PlayerPrefs.GetInt("FeatureCount"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedNewFeature"));
    }

    [Fact]
    public void AchievementsScreenShowsUnlockedSlots()
    {
        Load("Menu");
        // Only achievement 3 is marked unlocked. The screen is expected to copy the hidden slot
        // into 11 slots at 11 distinct positions. Slot 3 shows its sprite and locked slot 2 shows
        // none.
        PlayerPrefs.SetInt("Ach3", 1);
        GameObject screen = Make();
        var slot = Add<Image>(screen);
        slot.rectTransform.sizeDelta = new Vector2(100, 100);
        Add<Image>(slot.gameObject);
        var data = slot.gameObject.AddComponent<ShowAchievementData>();
        data.Text = Add<Text>(screen);
        slot.gameObject.SetActive(false);
        var show = Add<ShowAchivements>(screen);
        show.BaseImage = slot;
        Run(show);

        ShowAchievementData[] slots = screen.GetComponentsInChildren<ShowAchievementData>();
        Assert.Equal(11, slots.Length);
        Assert.Equal(11, slots.Select(s => ((RectTransform)s.transform).anchoredPosition).Distinct().Count());
        Assert.Same(AchievementUIController.Instance.AchievementsS[3], slots[3].GetComponentsInChildren<Image>()[1].sprite);
        Assert.Null(slots[2].GetComponentsInChildren<Image>()[1].sprite);

        // Clicking an unlocked slot writes its name and description, separated by CRLF, into the
        // shared text.
        slots[3].OnPointerClick(new PointerEventData());
        Assert.Equal("TASA\r\nTASA reached", data.Text.text);
    }

    [Fact]
    public void LockedFeatureIsGreyedAndLocked()
    {
        Load("Menu");
        var locked = Add<FeatureLocked>();
        // Requiring one feature is expected to lock this one. Each listed object's active state
        // flips, the text becomes "???", the image turns gray, and the music toggle inside is made
        // non-interactable and then destroyed.
        locked.NumRequired = 1;
        locked.AffectText = locked.AffectColor = locked.AffectLocked = true;
        locked.ToEnableDisable = new List<GameObject> { Make(locked.gameObject), Make(locked.gameObject) };
        locked.ToEnableDisable[1].SetActive(false);
        var text = Add<Text>(locked.gameObject);
        var image = Add<Image>(locked.gameObject);
        var music = MusicToggles(1)[0];
        music.transform.parent = locked.transform;
        music.gameObject.SetActive(true);
        Run(locked);

        Assert.Equal(new[] { false, true }, locked.ToEnableDisable.Select(o => o.activeSelf));
        Assert.Equal("???", text.text);
        Assert.Equal(Color.gray, image.color);
        Assert.False(music.Toggle.interactable);
        Assert.True(music == null);

        // With NumRequired left at its default, the listed object is expected to stay active.
        var open = Add<FeatureLocked>();
        open.ToEnableDisable = new List<GameObject> { Make(open.gameObject) };
        Run(open);
        Assert.True(open.ToEnableDisable[0].activeSelf);
    }

    [Fact]
    public void TutorialGoesForGood()
    {
        var tutorial = Add<OneTimeTutorial>();
        Run(tutorial);
        // One click must remove the tutorial after a frame. A new tutorial created later must
        // remove itself as soon as it runs, so it never shows again.
        tutorial.OnPointerClick(new PointerEventData());
        Engine.Step(Frame);
        Assert.True(tutorial == null);

        var again = Add<OneTimeTutorial>();
        Run(again);
        Assert.True(again == null);
    }
}
