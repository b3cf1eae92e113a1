using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and a fixed seed, and builds objects as a scene holds
/// them: inactive, fields set, then activated.
/// </summary>
public abstract class GameTest
{
    protected const float Frame = 0.02f;

    protected GameTest()
    {
        Engine.Reset();
        Random.InitState(1);
    }

    protected static GameObject Make(GameObject parent = null) => Program.Make("Object", parent);

    protected static T Add<T>(GameObject parent = null) where T : Component => Make(parent).AddComponent<T>();

    /// <summary>
    /// Activates the roots of the parts and runs one frame.
    /// </summary>
    protected static void Run(params Component[] parts)
    {
        foreach (Component part in parts)
            part.transform.root.gameObject.SetActive(true);
        Engine.Step(Frame);
    }

    protected static void Play(float seconds)
    {
        for (int i = 0; i < seconds / Frame; i++)
            Engine.Step(Frame);
    }

    protected static void Load(string scene)
    {
        SceneManager.sceneLoaded = (loaded, mode) => Program.Build(loaded.name);
        SceneManager.LoadScene(scene);
        Engine.Step(Frame);
    }

    protected static void Touch(Component target, GameObject other) => target.gameObject.SendMessage("OnCollisionEnter", new Collision(other));

    /// <summary>
    /// A player standing at a point, for the enemies.
    /// </summary>
    protected static GameObject Target(float x, float z)
    {
        GameObject player = Make();
        player.tag = "Player";
        player.AddComponent<Collider>();
        player.transform.position = new Vector3(x, 0, z);
        player.SetActive(true);
        return player;
    }

    /// <summary>
    /// GenerateMap spawning the game's player prefab with no tiles.
    /// </summary>
    protected static GameObject[] Spawn(int count)
    {
        PlayerPrefs.SetInt("NumberOfPlayers", count);
        var controller = Add<GameController>();
        controller.Text = Add<Text>(controller.gameObject);
        controller.Text.gameObject.SetActive(false);
        var map = Add<GenerateMap>();
        map.BasePlayer = Program.Player();
        map.Tiles = new List<GameObject>();
        Run(controller, map);
        Engine.Step(Frame);
        return GameObject.FindGameObjectsWithTag("Player");
    }
}
