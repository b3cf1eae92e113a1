/*
 * Drives the game scripts through whole scenarios on the in-memory engine, then asserts on what
 * they leave behind: house rooms and statues, wilds tiles and dressing, spawned players and their
 * input, enemies, foxes, the win and UI fades. Objects from Make and Add stay inactive until Run
 * activates their roots and steps one 0.02 s frame, so fields set before Run are in place when the
 * scripts first run. Play steps whole frames, so many timed checks are ranges. GenerateRoom's
 * RoomCount and HouseMap are static, so what one call builds is seen by the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : GameTest
{
    /// <summary>
    /// Cast flattens the two-dimensional HouseMap so each cell is counted once against the room
    /// number.
    /// </summary>
    private static int Cells(int room) => GenerateRoom.HouseMap.Cast<int>().Count(c => c == room);

    /// <summary>
    /// Delivers a trigger entry as physics would, with the other object's Collider, so the test
    /// chooses when a door is walked through.
    /// </summary>
    private static void Enter(DoorGenerator door, GameObject other) => door.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    [Fact]
    public void DoorBuildsTheRoomBeyondOnceAndFades()
    {
        // Load installs Program.Build as the scene hook and steps one frame, so the House scene's
        // first room exists by the next line.
        Load("Menu");
        Load("House");
        Assert.Equal(1, GenerateRoom.RoomCount);
        int firstRoom = Cells(1);
        // The suffix matches both Floor(Clone) and floor(Clone); one floor per cell of room 1 is
        // expected.
        int Floors() => Object.FindObjectsOfType<Transform>().Count(t => t.name.EndsWith("loor(Clone)"));
        Assert.Equal(firstRoom, Floors());

        DoorGenerator door = Object.FindObjectsOfType<DoorGenerator>()[0];
        // Walking the player through the first door must add exactly one room and leave room 1's
        // cells alone, so floors become both rooms' cells added together.
        Enter(door, GameObject.FindGameObjectsWithTag("Player")[0]);
        Assert.Equal(2, GenerateRoom.RoomCount);
        Assert.Equal(firstRoom, Cells(1));
        Assert.Equal(firstRoom + Cells(2), Floors());
        var fade = door.GetComponent<Fade>();
        // With no Difficulty set here the fade runs at speed 2; the next test sets Difficulty 2
        // and expects 5.
        Assert.True(fade.expand);
        Assert.Equal(2, fade.speed);
        // About 30 frames of 0.02 s, after which the door and its Fade must both be destroyed.
        Play(0.6f);
        Assert.True(door == null && fade == null);
    }

    [Fact]
    public void RoomsAreNotBuiltOverOldOnesAndDeepOnesMayHoldTheStatue()
    {
        Load("Menu");
        Load("House");
        var house = Object.FindObjectOfType<GenerateRoom>();
        // A room at the origin, which the first room already covers, must not raise RoomCount.
        house.GenerateThisRoom(Vector2Int.zero, Vector2Int.zero, 8);
        Assert.Equal(1, GenerateRoom.RoomCount);
        // With 2 as the last argument no statue appears; each of the eight rooms below, built with
        // 8, holds one.
        house.GenerateThisRoom(new Vector2Int(-20, 0), Vector2Int.left, 2);
        Assert.Null(Object.FindObjectOfType<Win>());
        // Two rooms per side; for left, side is (-1, 0), giving starts (-30, 0) and (-40, -20),
        // the second shifted 20 cells across the direction of travel.
        foreach (Vector2Int side in new[] { Vector2Int.left, Vector2Int.right, Vector2Int.up, Vector2Int.down })
        {
            house.GenerateThisRoom(new Vector2Int(side.x * 30, side.y * 30), side, 8);
            house.GenerateThisRoom(new Vector2Int(side.x * 40 + side.y * 20, side.y * 40 + side.x * 20), side, 8);
        }
        Win[] statues = Object.FindObjectsOfType<Win>();
        Assert.Equal(8, statues.Length);
        // A statue's world position maps back to a cell by dividing by 4 and adding 50, so x 8
        // gives column 52; that cell must not be 0.
        Assert.All(statues, w => Assert.NotEqual(0, GenerateRoom.HouseMap[Mathf.RoundToInt(w.transform.position.x / 4) + 50, Mathf.RoundToInt(w.transform.position.z / 4) + 50]));

        house.MinSize = new Vector2Int(4, 4);
        house.MaxSize = new Vector2Int(5, 5);
        house.GenerateThisRoom(new Vector2Int(10, 0), Vector2Int.right);
        house.GenerateThisRoom(new Vector2Int(15, 2), Vector2Int.down);
        // The suffix matches Wall(Clone) and wall(Clone); after two small rooms built side by
        // side, no two wall copies may share a world position.
        Vector3[] edges = Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("all(Clone)")).Select(t => t.position).ToArray();
        Assert.Equal(edges.Length, edges.Distinct().Count());
        house.GenerateThisRoom(new Vector2Int(48, 0), Vector2Int.right);
        // Cells(RoomCount) relies on the newest room carrying the number RoomCount.
        Assert.Equal(4, Cells(GenerateRoom.RoomCount));
        Assert.Equal(4, Object.FindObjectsOfType<Transform>().Count(t => t.name.EndsWith("all(Clone)") && t.position.x == 198));

        // With RoomCount forced to 23, one more room must leave StatTE at 0 and the next must set
        // it to 1.
        GenerateRoom.RoomCount = 23;
        house.GenerateThisRoom(new Vector2Int(0, 20), Vector2Int.up);
        Assert.Equal(0, PlayerPrefs.GetInt("StatTE"));
        house.GenerateThisRoom(new Vector2Int(0, -20), Vector2Int.down);
        Assert.Equal(1, PlayerPrefs.GetInt("StatTE"));

        PlayerPrefs.SetFloat("Difficulty", 2);
        DoorGenerator door = Object.FindObjectsOfType<DoorGenerator>()[0];
        // An entry from the door's own object must add no Fade; the player's entry adds one at
        // speed 5 under Difficulty 2.
        Enter(door, door.gameObject);
        Assert.Null(door.GetComponent<Fade>());
        Enter(door, GameObject.FindGameObjectsWithTag("Player")[0]);
        Assert.Equal(5, door.GetComponent<Fade>().speed);
    }

    [Fact]
    public void WildsMapIsLaidWithAClearCentre()
    {
        // WildsSize 5 gives a 5-by-5 grid, 25 tiles; with tiles 10 wide, every tile with x and z
        // in 10..30 must be a copy of the first tile.
        PlayerPrefs.SetFloat("WildsSize", 5);
        var map = Add<GenerateMap>();
        map.Size = 0;
        map.Tiles = Enumerable.Range(0, 3).Select(i => Program.Make("Tile " + i)).ToList();
        map.Tiles.ForEach(t => t.transform.localScale = new Vector3(10, 1, 10));
        map.BasePlayer = Program.Player();
        Run(Add<GameController>(), map);

        List<Transform> tiles = Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("Tile")).ToList();
        Assert.Equal(25, tiles.Count);
        Assert.All(tiles.Where(t => t.position.x >= 10 && t.position.x <= 30 && t.position.z >= 10 && t.position.z <= 30),
            t => Assert.Equal("Tile 0(Clone)", t.name));
        Assert.Equal(25, GameObject.FindGameObjectsWithTag("Player")[0].transform.position.x);
    }

    [Fact]
    public void WildsDressing()
    {
        PlayerPrefs.SetFloat("WildsSize", 21);
        var grass = Add<GenerateGrass>();
        grass.Density = 2;
        grass.GrassObjects = new[] { Program.Make("Grass") };
        var wall = Add<WildsWall>();
        wall.Mod = new Vector2(1, 0);
        var carpets = Add<CarpetGenerator>();
        carpets.Carpet = Program.Make("Carpet");
        // AmountRange 2..2 and equal MinSize and MaxSize fix the carpet count and size.
        carpets.AmountRange = new Vector2Int(2, 2);
        carpets.MinSize = carpets.MaxSize = new Vector2(3, 4);
        carpets.Parent = Make().transform;
        // With the parent scaled 10 on x and z, a 3-by-4 carpet gets local scale (0.3, 1, 0.4),
        // which multiplies back to the lossy scale (3, 1, 4) checked below.
        carpets.Parent.localScale = new Vector3(10, 1, 10);
        var pit = Add<PitfallRotator>();
        pit.PossibleDegrees = 90;
        var picture = Add<RandomPicture>();
        picture.gameObject.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material() };
        picture.Textures = new[] { new Texture() };
        var wave = Add<WavelikeScale>();
        wave.Strength = wave.Height = 1;
        Run(grass, wall, carpets, pit, picture, wave);

        Assert.Equal(4, grass.transform.childCount);
        Assert.Equal(new Vector3(205.5f, 0, -5.5f), wall.transform.localPosition);
        Assert.Equal(2, carpets.Parent.childCount);
        Assert.Equal(new Vector3(3, 1, 4), carpets.Parent.GetChild(1).lossyScale);
        // Rounded first because reading angles back from a quaternion carries float error.
        Assert.Equal(0, Math.Round(pit.transform.localEulerAngles.z) % 90);
        // The chosen texture must land on the second of the two materials.
        Assert.Same(picture.Textures[0], picture.GetComponent<Renderer>().materials[1].mainTexture);
        // The height is sampled after one frame; half a second later it must differ.
        float height = wave.transform.localScale.y;
        Play(0.5f);
        Assert.NotEqual(height, wave.transform.localScale.y);
    }

    [Fact]
    public void PlayersAreSpawnedWithTheirScreensAndBindings()
    {
        // P2Controller 1 gives the second player the suffix 1C; the first and third keep 1 and 2.
        PlayerPrefs.SetInt("P2Controller", 1);
        GameObject[] players = Spawn(3);
        Assert.Equal(3, players.Length);
        Assert.Equal(3, GameController.Instance.PlayerCount);
        Assert.Equal(new[] { "1", "1C", "2" }, players.Select(p => p.GetComponentInChildren<Mover>().KeyNameModifier));
        // Viewport rects start at the bottom left, so (0, 0.5, 0.5, 0.5) is the top-left quarter,
        // matching player 3's UpperLeft name anchor, while players 1 and 2 have Lower anchors.
        Assert.Equal(new Rect(0, 0.5f, 0.5f, 0.5f), players[2].GetComponentInChildren<Camera>().rect);
        Assert.Equal(new[] { TextAnchor.LowerLeft, TextAnchor.LowerRight, TextAnchor.UpperLeft }, players.Select(p => p.GetComponent<Stats>().NameUI.alignment));
        Assert.Contains("Player 3", players[2].GetComponentInChildren<RandomMessage>().Text.text);
        Assert.Equal(new Vector2(1, 1), ((RectTransform)players[0].GetComponentInChildren<Compass>().transform.parent).anchorMin);
        Assert.Equal(3, players.Select(p => p.transform.position).Distinct().Count());
    }

    [Fact]
    public void EachPlayerMovesFromItsOwnInput()
    {
        GameObject[] players = Spawn(2);
        // SetButton stamps Jump2 with the next frame number, so GetButtonDown is true only during
        // the Step that follows.
        Input.SetAxis("Vertical1", 1);
        Input.SetButton("Jump2", true);
        Engine.Step(Frame);
        Rigidbody one = players[0].GetComponent<Rigidbody>();
        Assert.Equal(new Vector3(0, 0, 5), one.velocity);
        Assert.Equal(new Vector3(0, 5, 0), players[1].GetComponent<Rigidbody>().velocity);

        Input.SetAxis("Camera1", 1);
        // A second of Camera1 turns player 1 to yaw 90, so forward becomes +x and the same
        // Vertical1 input now gives velocity x about 5; player 2 must not turn.
        Play(1);
        Assert.Equal(90, players[0].transform.eulerAngles.y, 0);
        Assert.Equal(5, one.velocity.x, 2);
        Assert.Equal(0, players[1].transform.eulerAngles.y);
    }

    [Fact]
    public void CompassPointsToTheStatue()
    {
        GameObject player = Spawn(1)[0];
        Transform compass = player.GetComponentInChildren<Compass>().transform;
        GameObject statue = Program.Statue();
        statue.transform.position = new Vector3(10, 0, 0);
        Run(statue.GetComponent<Win>());
        Assert.Equal(270, compass.localEulerAngles.z, 2);
        // The statue lies on +x; turning the player half round must move the compass from 270 to
        // 90 degrees.
        player.transform.Rotate(new Vector3(0, 180, 0));
        Engine.Step(Frame);
        Assert.Equal(90, compass.localEulerAngles.z, 2);
    }

    private static ChairAI Chair()
    {
        var chair = Add<ChairAI>();
        chair.Range = 5;
        chair.Speed = 1;
        chair.JumpForce = 3;
        chair.gameObject.AddComponent<Rigidbody>();
        chair.gameObject.AddComponent<AudioSource>();
        return chair;
    }

    [Fact]
    public void EnemyChasesTheNearestPlayerInRange()
    {
        PlayerPrefs.SetFloat("Difficulty", 2);
        PlayerPrefs.SetFloat("SFXVolume", 1);
        // Both targets lie beyond Range 5 of the chair at the origin, 8 and 9 away, yet under
        // Difficulty 2 it must head for the nearer one at +z.
        GameObject near = Target(0, 8), far = Target(0, -9);
        ChairAI chair = Chair();
        Run(chair);
        var body = chair.GetComponent<Rigidbody>();
        var audio = chair.GetComponent<AudioSource>();
        Assert.True(body.velocity.z > 0);
        Assert.Equal(0.2f, audio.volume, 3);

        Object.Destroy(near);
        Engine.Step(Frame);
        // Velocity is zeroed before each touch so the next frame shows only the new aim: toward
        // far at -z, and none once far is 20 away.
        body.velocity = Vector3.zero;
        Touch(chair, far);
        Engine.Step(Frame);
        Assert.True(body.velocity.z < 0);
        Assert.Equal(0.1f, audio.volume, 3);

        far.transform.position = new Vector3(0, 0, -20);
        body.velocity = Vector3.zero;
        Touch(chair, far);
        Engine.Step(Frame);
        Assert.Equal(Vector3.zero, body.velocity);

        Object.Destroy(far);
        // With no player left the chair must be destroyed within 0.1 s.
        Play(0.1f);
        Assert.True(chair == null);
    }

    [Fact]
    public void ChairHopsOnceSettledAndContactRearmsIt()
    {
        GameObject player = Target(0, 3);
        ChairAI chair = Chair();
        Run(chair);
        var body = chair.GetComponent<Rigidbody>();
        var audio = chair.GetComponent<AudioSource>();
        // The first hop is JumpForce 3 up plus Speed 1 toward the player, with one sound.
        Assert.Equal(new Vector3(0, 3, 1), body.velocity);
        Assert.Equal(1, audio.oneShotsPlayed);

        Play(0.5f);
        // After the chair settles no further hop sound may come until contact rearms it.
        body.velocity = Vector3.zero;
        Play(0.5f);
        Assert.Equal(1, audio.oneShotsPlayed);
        Touch(chair, player);
        Engine.Step(Frame);
        Assert.Equal(2, audio.oneShotsPlayed);
    }

    [Fact]
    public void BookFliesStraightTurnsAndFlapsWithSound()
    {
        GameObject player = Target(0, 3);
        var book = Add<FlyingBookAI>();
        book.Speed = 2;
        book.Range = 10;
        book.gameObject.AddComponent<Rigidbody>();
        book.gameObject.AddComponent<AudioSource>();
        book.Animation = Add<AdvancedAnimation>(book.gameObject);
        book.Animation.Steps = new List<Vector3> { Vector3.zero, new Vector3(0, 0, 60) };
        book.Animation.Speed = 2;
        book.Animation.Style = Style.SinCurve;
        Run(book);
        var body = book.GetComponent<Rigidbody>();
        Assert.Equal(book.transform.forward * 2, body.velocity);

        Vector3 heading = book.transform.forward;
        // A lingering collision must turn the book, and the velocity must follow the new forward
        // at Speed 2.
        book.gameObject.SendMessage("OnCollisionStay", new Collision(player));
        Assert.NotEqual(heading, book.transform.forward);
        Assert.Equal(book.transform.forward * 2, body.velocity);

        // The flap swings z from 0 to 60 degrees on a sine curve; 0.2 s in it must lie between 10
        // and 50, and 1.5 s in, two sounds must have played.
        Play(0.2f);
        Assert.InRange(book.Animation.transform.localEulerAngles.z, 10, 50);
        Play(1.3f);
        Assert.Equal(2, book.GetComponent<AudioSource>().oneShotsPlayed);
    }

    [Fact]
    public void FurnitureBreaksAndPartsShrinkAway()
    {
        Target(0, 1);
        var furniture = Add<BreakAI>();
        furniture.Range = 5;
        furniture.Speed = 10;
        furniture.ShrinkDelay = 0.2f;
        furniture.ShrinkRate = 2;
        furniture.gameObject.AddComponent<Rigidbody>();
        var audio = furniture.gameObject.AddComponent<AudioSource>();
        GameObject[] parts = { Make(furniture.gameObject), Make(furniture.gameObject) };
        // Set before Run, so when the parts detach with world values kept, their world scale (2,
        // 2, 1) divided by the unit scale of no parent stays (2, 2, 1).
        furniture.transform.localScale = new Vector3(2, 2, 1);
        // The player 1 away is within Range 5, so the furniture breaks in the first frame; audio
        // is kept to reach the object once the component is gone.
        Run(furniture);

        Assert.True(furniture == null);
        Assert.Null(audio.GetComponent<Rigidbody>());
        Assert.Equal(1, audio.oneShotsPlayed);
        Assert.All(parts, p => Assert.Null(p.transform.parent));
        Assert.All(parts, p => Assert.Equal(new Vector3(2, 2, 1), p.transform.localScale));
        Assert.All(parts, p => Assert.True(p.GetComponent<Rigidbody>().velocity.magnitude > 0));
        // ShrinkDelay 0.2 and ShrinkRate 2: at 0.4 s the parts must be part-way down, and 0.5 s
        // later destroyed.
        Play(0.4f);
        Assert.InRange(parts[0].transform.localScale.x, 0.6f, 1.8f);
        Play(0.5f);
        Assert.All(parts, p => Assert.True(p == null));
    }

    [Fact]
    public void PictureReachesOutAndPullsBack()
    {
        GameObject player = Target(0, 1);
        var picture = Add<PictureAI>();
        picture.Hand = Make(picture.gameObject);
        picture.Speed = 2;
        var audio = picture.gameObject.AddComponent<AudioSource>();
        Run(picture);
        // The first entry starts the reach; a second entry must pull the hand back to 0 without a
        // second sound.
        picture.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Play(0.3f);
        Assert.InRange(picture.Hand.transform.localScale.z, 0.3f, 0.5f);
        picture.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Play(1);
        Assert.Equal(0, picture.Hand.transform.localScale.z);
        Assert.Equal(1, audio.oneShotsPlayed);
    }

    [Fact]
    public void FoxesFoodAndFeeding()
    {
        // FoxCount 10 with Multiplier 0.5 must give 2 to 7 foxes, one food counted per fox.
        PlayerPrefs.SetFloat("FoxCount", 10);
        GameObject player = Spawn(1)[0];
        var stats = player.GetComponent<Stats>();
        GameObject statue = Program.Statue();
        statue.transform.position = new Vector3(50, 0, 0);
        var generator = Add<FoxGenerator>();
        generator.Fox = Program.Fox();
        generator.Multiplier = 0.5f;
        generator.Radius = 10;
        Run(statue.GetComponent<Win>(), generator);
        Fox[] foxes = Object.FindObjectsOfType<Fox>();
        Assert.InRange(foxes.Length, 2, 7);
        Assert.Equal(foxes.Length, GameController.Instance.FoodCount);

        var food = Add<FoxFood>();
        Run(food);
        Touch(food, player);
        Engine.Step(Frame);
        Assert.True(food == null);
        Assert.Equal(foxes.Length - 1, GameController.Instance.FoodCount);
        Assert.True(stats.HasFood);

        Fox fox = foxes[0];
        Material material = fox.Body.GetComponent<MeshRenderer>().materials[1];
        // Feeding uses up the food, tints the second material AltColor and turns the fox's right
        // side toward the statue, compared on x and z only.
        Touch(fox, player);
        Assert.False(stats.HasFood);
        Assert.Equal(fox.AltColor, material.color);
        Vector3 way = statue.transform.position - fox.transform.position;
        way = new Vector3(way.x, 0, way.z).normalized;
        Assert.Equal(way.x, fox.transform.right.x, 3);
        Assert.Equal(way.z, fox.transform.right.z, 3);
        Play(5.1f);
        Assert.Equal(Color.white, material.color);
    }

    [Fact]
    public void FoxGeneratorSpawnsNoneWhenOffAndLeavesFoodAtMultiplierOne()
    {
        PlayerPrefs.SetFloat("FoxCount", 10);
        PlayerPrefs.SetInt("UseFoxes", 0);
        Spawn(1);
        // Preset to 4 so the second run shows that Multiplier 1 leaves FoodCount unchanged while 5
        // to 14 foxes appear.
        GameController.Instance.FoodCount = 4;
        Run(Program.Statue().GetComponent<Win>());
        var generator = Add<FoxGenerator>();
        generator.Fox = Program.Fox();
        generator.Multiplier = 1;
        Run(generator);
        Assert.Empty(Object.FindObjectsOfType<Fox>());

        PlayerPrefs.SetInt("UseFoxes", 1);
        generator = Add<FoxGenerator>();
        generator.Fox = Program.Fox();
        generator.Multiplier = 1;
        Run(generator);
        Assert.InRange(Object.FindObjectsOfType<Fox>().Length, 5, 14);
        Assert.Equal(4, GameController.Instance.FoodCount);
    }

    [Fact]
    public void TouchingTheStatueWins()
    {
        Load("Menu");
        GameObject[] players = Spawn(2);
        var statue = Program.Statue().GetComponent<Win>();
        Run(statue);
        // The win pauses play with timeScale 0, after which Steps give deltaTime 0.
        Touch(statue, players[1]);
        Text text = GameController.Instance.Text;
        Assert.Equal("Player 2 wins!", text.text);
        Assert.True(text.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("StatWin"));
        Assert.Equal(1, PlayerPrefs.GetInt("NumGames"));

        Touch(statue, Make());
        Assert.Equal(0, PlayerPrefs.GetInt("StatTL"));
        // Add<Mover>(Make()) puts the Mover on a child, so the touching object is its parent; that
        // must count for StatTL where a bare object did not.
        Touch(statue, Add<Mover>(Make()).transform.parent.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("StatTL"));
    }

    [Fact]
    public void UiEffects()
    {
        var scroll = Add<AnimateUI>();
        scroll.Speed = 0.5f;
        var uv = scroll.gameObject.AddComponent<RawImage>();
        var panel = Add<ThisIsARawImage>();
        panel.DecayRate = 2;
        // 23 frames in, 0.46 s, the text alpha must lie between 0.3 and 0.7 and equal the RawImage
        // alpha.
        panel.DecayDelay = 0.2f;
        var image = panel.gameObject.AddComponent<RawImage>();
        var text = Add<Text>(panel.gameObject);
        var indicator = Add<RespawnIndicator>();
        indicator.Speed = 7.5f;
        indicator.Targets = new List<Image> { indicator.gameObject.AddComponent<Image>() };
        // Three revive modes with 1, 2 and 3 sprites; ReviveMode 2 picks index 2, the list of 3.
        indicator.RespawnModes = Enumerable.Range(1, 3).Select(n => new SpriteList { Sprites = Enumerable.Range(0, n).Select(i => new Sprite()).ToList() }).ToList();
        PlayerPrefs.SetInt("ReviveMode", 2);
        Run(scroll, panel, indicator);

        var shown = new List<Sprite> { indicator.Targets[0].sprite };
        // Run stepped one frame and this loop steps 99 more, 100 frames or 2 s, recording each
        // sprite change.
        for (int i = 1; i < 100; i++)
        {
            Engine.Step(Frame);
            if (indicator.Targets[0].sprite != shown.Last())
                shown.Add(indicator.Targets[0].sprite);
            if (i == 22)
            {
                Assert.InRange(text.color.a, 0.3f, 0.7f);
                Assert.Equal(text.color.a, image.color.a);
            }
        }
        // Speed 0.5 for 2 s scrolls the UV rect to x 1.
        Assert.Equal(1, uv.uvRect.x, 2);
        Assert.True(panel == null);
        Assert.True(shown.Count >= 7);
        Assert.All(shown, s => Assert.Contains(s, indicator.RespawnModes[2].Sprites));
    }
}
