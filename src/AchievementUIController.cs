/*
 * Unlocks achievements and features from counters kept in PlayerPrefs and shows each unlock as a
 * popup. Each frame, Update compares twelve "Stat" counters with their thresholds, and each new
 * unlock queues a message. ShowProtocol then shows queued messages one at a time: it scales the
 * panel up, holds it, and scales it back down. Other code reaches this class through the single
 * Instance, which survives scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AchievementUIController : MonoBehaviour
{
    public struct SpriteText
    {
        public Sprite sprite;
        public string text;
    }

    public static AchievementUIController Instance;

    [Header("UI settings")]
    public float Speed;
    public float Lifespan;

    [Header("Unlock settings")]
    public int GameCountTarget;
    public int AchievementCountTarget;

    [Header("Basic information")]
    public Image Panel;
    public Image Image;
    public Text Text;
    
    public Sprite FeatureUnlockIcon;

    [Header("Ahievement information")]
    public List<Sprite> AchievementsS;
    public List<string> AchievementsT;
    public List<string> AchievementsD;
    public List<string> FeatureS;
    public List<bool> SettingFeature;

    private Queue<SpriteText> queue = new Queue<SpriteText>();
    private Vector2 baseScale;
    /// <summary>
    /// -1 while idle; otherwise the seconds spent in the current phase. A null current.text marks
    /// the shrink phase.
    /// </summary>
    private float count;
    private SpriteText current;

    private bool storeStats;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            Instance = this;
        }

        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        baseScale = Panel.rectTransform.localScale;
        Panel.rectTransform.localScale = Vector2.zero;

        count = -1f;
        current.text = null;
    }

    private void Update()
    {
        UnlockAchievement(0, GetStat("Win"), 1);
        UnlockAchievement(1, GetStat("Lose"), 10);
        UnlockAchievement(2, GetStat("TEAU"), 1);
        UnlockAchievement(3, GetStat("TASA"), 1);
        UnlockAchievement(4, GetStat("Epidemic"), 1);
        UnlockAchievement(5, GetStat("Nom"), 1);
        UnlockAchievement(6, GetStat("Backstab"), 1);
        UnlockAchievement(7, GetStat("TE"), 1);
        UnlockAchievement(8, GetStat("TL"), 1);
        UnlockAchievement(9, GetStat("WFF"), 1);
        UnlockAchievement(10, GetStat("MM"), 1);
        UnlockAchievement(11, GetStat("AA"), 1);

        ShowProtocol();
    }

    /// <summary>
    /// Example with Speed 2 and Lifespan 3: the panel grows for 0.5 s, holds until 3.5 s, then
    /// shrinks for 0.5 s before the next message starts. Unscaled time keeps popups moving while
    /// Time.timeScale is 0.
    /// </summary>
    private void ShowProtocol()
    {
        if (current.text == null && count == -1)
        {
            if (queue.Count > 0)
            {
                current = queue.Dequeue();
                Text.text = current.text;
                Image.sprite = current.sprite;

                count = 0;
            }
            else return;
        }

        count += Time.unscaledDeltaTime;

        if (current.text == null)
        {
            Panel.rectTransform.localScale = baseScale * Mathf.Max(0, 1 - count * Speed);

            if (count >= 1 / Speed)
            {
                count = -1;
                return;
            }
        }
        else
        {
            Panel.rectTransform.localScale = baseScale * Mathf.Min(1, count * Speed);

            if (count >= 1 / Speed + Lifespan)
            {
                count = 0;
                current.text = null;
            }
        }
    }

    private void UnlockAchievement(int id, int saveValue, int desiredValue)
    {
        // The "Ach" flag makes each achievement fire only once. id must be a valid index into
        // AchievementsS and AchievementsT.
        if (PlayerPrefs.GetInt("Ach" + id, 0) == 0 && saveValue >= desiredValue)
        {
            PlayerPrefs.SetInt("Ach" + id, 1);
            PlayerPrefs.SetInt("AchievmentCount", PlayerPrefs.GetInt("AchievmentCount") + 1);
            Show(AchievementsS[id], "Achievment unlocked!\r\n" + AchievementsT[id]);

            UnlockFeatures();
        }
    }

    private void UnlockFeatures()
    {
        int featureCount = PlayerPrefs.GetInt("FeatureCount");
        // Feature n+1 unlocks when either counter reaches its (n+1)-th multiple, and both counters
        // are then set to that multiple. Example: with targets of 5 games and 3 achievements and n
        // = 0, 5 games and 1 achievement give FeatureCount 1 with counters 5 and 3. One call
        // unlocks at most one feature.
        if (PlayerPrefs.GetInt("NumGames") >= (featureCount + 1) * GameCountTarget 
            || PlayerPrefs.GetInt("AchievmentCount") >= (featureCount + 1) * AchievementCountTarget)
        {
            PlayerPrefs.SetInt("FeatureCount", featureCount + 1);
            PlayerPrefs.SetInt("NumGames", (featureCount + 1) * GameCountTarget);
            PlayerPrefs.SetInt("AchievmentCount", (featureCount + 1) * AchievementCountTarget);

            // Index 0 of FeatureS and SettingFeature is never read here; an empty name unlocks the
            // feature without a popup.
            if (FeatureS[featureCount + 1] != "")
                Show(FeatureUnlockIcon, "Feature unlocked!\r\n" + FeatureS[featureCount + 1]);

            if (SettingFeature[featureCount + 1])
                PlayerPrefs.SetInt("UnlockedNewFeature", 1);
        }
    }

    private int GetStat(string name)
    {
        return PlayerPrefs.GetInt("Stat" + name, 0);
    }

    public void AddStat(string name)
    {
        PlayerPrefs.SetInt("Stat" + name, PlayerPrefs.GetInt("Stat" + name, 0) + 1);
    }
    public void AddGame() 
    {
        PlayerPrefs.SetInt("NumGames", PlayerPrefs.GetInt("NumGames") + 1);

        UnlockFeatures();
    }

    public void Show(SpriteText spriteText)
    {
        queue.Enqueue(spriteText);
    }

    public void Show(Sprite sprite, string text)
    {
        queue.Enqueue(new SpriteText { sprite = sprite, text = text });
    }
}
