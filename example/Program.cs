// The start: plays the engine's part. It builds in code what the game's scenes would hold (each
// object inactive, its fields set, then activated), runs frames and delivers the player's contacts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private static List<GameObject> roots = new List<GameObject>();

    public static int Main(string[] args)
    {
        Random.InitState(7);
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        SceneManager.LoadScene("Menu");
        Engine.Step(0.02f);

        // The mode is chosen on the menu's dropdown, then the play button loads it.
        Object.FindObjectOfType<Dropdown>().value = args.Length > 0 ? int.Parse(args[0]) : 0;
        Object.FindObjectOfType<SelectModeSelector>().Change();
        Object.FindObjectOfType<SwitchScene>().Change();
        System.Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);

        string popUp = "";
        GameObject player = null;
        for (int frame = 0; frame < 3000; frame++)
        {
            Engine.Step(0.02f);
            player = player ?? GameObject.FindGameObjectsWithTag("Player")[0];

            string shown = AchievementUIController.Instance.Text.text;
            if (shown != popUp)
                System.Console.WriteLine("Pop-up: " + (popUp = shown).Replace("\r\n", " - "));

            if (Time.timeScale == 0 || frame % 10 != 0)
                continue;
            Win statue = Object.FindObjectOfType<Win>();
            if (statue != null)
            {
                player.transform.position = statue.transform.position;
                statue.gameObject.SendMessage("OnCollisionEnter", new Collision(player));
                System.Console.WriteLine(GameController.Instance.Text.text);
                continue;
            }
            // In the house, player 1 goes through the newest door until a statue stands.
            DoorGenerator door = Object.FindObjectsOfType<DoorGenerator>().LastOrDefault();
            if (door == null)
                break;
            player.transform.position = door.transform.position;
            door.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        }

        System.Console.WriteLine("Rooms built: " + GenerateRoom.RoomCount);
        foreach (string key in new[] { "StatWin", "StatTE", "NumGames", "FeatureCount" })
            System.Console.WriteLine(key + ": " + PlayerPrefs.GetInt(key));
        return 0;
    }

    public static GameObject Make(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent == null)
        {
            g.SetActive(false);
            roots.Add(g);
        }
        else
            g.transform.parent = parent.transform;
        return g;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    private static List<T> Blank<T>(int count) where T : Object, new() => Enumerable.Range(0, count).Select(i => new T()).ToList();

    /// <summary>
    /// The player prefab: the camera moves the root, and the UI holds the name, message and compass.
    /// </summary>
    public static GameObject Player()
    {
        var player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        player.AddComponent<MeshRenderer>();
        var mover = Add<Mover>("Camera", player);
        mover.gameObject.AddComponent<Camera>();
        mover.ObjectToMove = player;
        mover.Speed = 5f;
        mover.JumpForce = 5f;
        mover.TurnSpeed = 90f;
        var ui = Make("UI", player);
        player.AddComponent<Stats>().NameUI = Add<Text>("Name", ui);
        var message = Add<RandomMessage>("Message", ui);
        message.Messages = new List<string> { "Go, {0}!", "{0}, find the statue!" };
        message.Text = message.gameObject.AddComponent<Text>();
        Add<Compass>("Compass", Make("Compass corner", ui));
        return player;
    }

    public static GameObject Statue()
    {
        var statue = Make("Win statue");
        statue.AddComponent<Win>();
        statue.AddComponent<Collider>();
        return statue;
    }

    public static GameObject Fox()
    {
        var fox = Make("Fox");
        fox.AddComponent<Rigidbody>();
        var body = Make("Body", fox);
        body.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material() };
        fox.AddComponent<Fox>().Body = body;
        return fox;
    }

    public static void Build(string scene)
    {
        roots.Clear();
        var prefabs = new List<GameObject>();
        if (scene == "Menu")
        {
            Add<EventSystem>("EventSystem");
            Add<InitPlayerPrefs>("InitPlayerPrefs");

            var music = Add<MusicPlayer>("MusicPlayer");
            music.gameObject.AddComponent<AudioSource>();
            music.musics = Enumerable.Range(0, 3).Select(i => AudioClip.Create("Track " + i, 44100 * 20, 2, 44100, false)).ToArray();
            music.FadeTime = 1f;

            var achievements = Add<AchievementUIController>("Achievements");
            achievements.Speed = 4f;
            achievements.Lifespan = 1f;
            achievements.GameCountTarget = 1;
            achievements.AchievementCountTarget = 3;
            achievements.Panel = Add<Image>("Panel", achievements.gameObject);
            achievements.Image = Add<Image>("Image", achievements.Panel.gameObject);
            achievements.Text = Add<Text>("Text", achievements.Panel.gameObject);
            achievements.FeatureUnlockIcon = new Sprite();
            achievements.AchievementsS = Blank<Sprite>(12);
            achievements.AchievementsT = new List<string> { "Winner", "Loser", "TEAU", "TASA", "Epidemic", "Nom", "Backstab", "Explorer", "Impostor", "WFF", "MM", "AA" };
            achievements.AchievementsD = achievements.AchievementsT.Select(t => t + " reached").ToList();
            achievements.FeatureS = new List<string> { "", "Wilds size", "Foxes", "", "Music", "Revive modes" };
            achievements.SettingFeature = new List<bool> { false, true, true, false, false, true };

            Add<SetMusic>("SetMusic").PlayMode = 2;

            var select = Add<SelectMode>("SelectMode");
            select.TransitionSpeed = 2f;
            select.Displays = new[] { Make("House display", select.gameObject), Make("Wilds display", select.gameObject) };
            select.ModeScenes = new[] { "House", "Wilds" };
            select.ThisMenu = (RectTransform)Make("Main menu").transform;
            select.ThisMenu.sizeDelta = new Vector2(1920, 1080);
            select.NextMenu = (RectTransform)Make("Mode menu").transform;
            select.Background = Add<RawImage>("Background").gameObject;

            var dropdown = Add<Dropdown>("Mode dropdown");
            var selector = dropdown.gameObject.AddComponent<SelectModeSelector>();
            selector.PrefName = "PlayMode";
            selector.SelectMode = select;
            Add<SwitchScene>("Play").SelectMode = select;
        }
        else
        {
            var controller = Add<GameController>("GameController");
            controller.Text = Add<Text>("Win text", controller.gameObject);
            controller.Text.gameObject.SetActive(false);

            var player = Player();
            prefabs.Add(player);
            var statue = Statue();

            var map = Add<GenerateMap>("GenerateMap");
            map.BasePlayer = player;
            map.Tiles = new List<GameObject>();
            map.BaseParent = Make("Map").transform;

            if (scene == "House")
            {
                prefabs.Add(statue);
                var door = Make("Door wall");
                prefabs.Add(door);
                var doorway = Make("Door", door);
                doorway.AddComponent<Collider>();
                doorway.AddComponent<MeshRenderer>();
                doorway.AddComponent<DoorGenerator>();

                var house = Add<GenerateRoom>("GenerateRoom");
                house.TrueSizeModifier = 4f;
                house.MaxMapSize = 100;
                house.MinSize = new Vector2Int(2, 2);
                house.MaxSize = new Vector2Int(5, 5);
                house.PossibleFloors = new List<GameObject> { Make("Floor"), Make("Carpeted floor") };
                house.PossibleWalls = new List<GameObject> { Make("Wall") };
                prefabs.AddRange(house.PossibleFloors.Concat(house.PossibleWalls));
                house.DoorWall = door;
                house.WinObject = statue;
                Add<SetMusic>("SetMusic").PlayMode = 0;
            }
            else
            {
                statue.transform.position = new Vector3(150, 0, 40);
                map.Size = 0;
                map.Tiles = new List<GameObject> { Make("Grass tile"), Make("Tree tile"), Make("Pit tile") };
                map.Tiles.ForEach(tile => tile.transform.localScale = new Vector3(10, 1, 10));
                prefabs.AddRange(map.Tiles);

                var fox = Fox();
                prefabs.Add(fox);
                var foxes = Add<FoxGenerator>("FoxGenerator");
                foxes.Fox = fox;
                foxes.Radius = 100f;
                foxes.Multiplier = 1f;
                Add<SetMusic>("SetMusic").PlayMode = 1;
            }
        }

        foreach (GameObject root in roots.Except(prefabs))
            root.SetActive(true);
    }
}
