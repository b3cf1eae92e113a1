using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Generates the ground in the wilds.
/// </summary>
public class GenerateMap : MonoBehaviour
{
    public GameObject BasePlayer;

    public List<GameObject> Tiles;

    public int Size = 21;

    public Transform BaseParent;
    
    private void Start()
    {
        int amountTiles = Tiles.Count;
        // Starts at 1 so tile 0 can never be turned off by the "1:" prefs. That keeps the tile
        // that sets grid spacing and sits at the spawn clearing.
        for (int i = 1; i < amountTiles; i++)
        {
            if (PlayerPrefs.GetInt("1:" + i, 1) != 1)
            {
                Tiles[i] = null; // Remove unnaceptable objects from the array.
            }
        }

        // After removal the indexes shift, so wall values refer to the filtered list.
        Tiles.RemoveAll(a => a == null);

        amountTiles = Tiles.Count;

        if (Size == 0)
        {
            // A size of 0 in the inspector means the saved WildsSize is used.
            Size = (int)PlayerPrefs.GetFloat("WildsSize"); // If no size is defied set it
        }

        int[,] wall = null;
        if (amountTiles > 0)
        {
            // The first argument of 50 is not used by generateCave; every tile type gets an equal
            // random chance.
            wall = generateCave(50, Size, Size, amountTiles);
        }
        if (BasePlayer != null)
        {
            int amountOfPlayers = PlayerPrefs.GetInt("NumberOfPlayers", 4);
            GameController.Instance.PlayerCount = amountOfPlayers;

            int keyboardBind = 1;
            int controllerBind = 1;

            for (int i = 0; i < amountOfPlayers; i++)
            {
                var newPlayer = Instantiate(BasePlayer);

                var cam = newPlayer.GetComponentInChildren<Camera>();
                var texts = newPlayer.GetComponentInChildren<RandomMessage>(true); // May be disabled by default
                var stats = newPlayer.GetComponentInChildren<Stats>(true);

                var comp = newPlayer.GetComponentInChildren<Compass>(true).transform.parent.GetComponent<RectTransform>();
                var name = stats.NameUI.GetComponent<RectTransform>();

                // Puts each player's compass in a corner that depends on the index. Example: i 0
                // gives (1,1), top right, and i 3 gives (0,0).
                comp.anchorMin = new Vector2((3 - i) % 2, (3 - i) / 2);
                comp.anchorMax = new Vector2((3 - i) % 2, (3 - i) / 2);
                comp.pivot = new Vector2((3 - i) % 2, (3 - i) / 2);
                comp.anchoredPosition = new Vector2(0, 0);

                newPlayer.SetActive(true);
                
                texts.PlayerName = PlayerPrefs.GetString("PlayerName" + (i), "Player " + (i + 1));
                texts.Randomize();
                stats.NameUI.text = texts.PlayerName;
                // Picks TextAnchor values 0, 2, 6 or 8, one corner for each of players 0 to 3.
                // Example: i 1 gives 0*6+2 = UpperRight.
                stats.NameUI.alignment = (TextAnchor)((3 - i) / 2 * 6 + i % 2 * 2); // Align the the name in a way that is close to center of the screen, yet readable
                // The name is anchored in the corner opposite its compass.
                name.anchorMin = new Vector2((i) % 2, (i) / 2);
                name.anchorMax = new Vector2((i) % 2, (i) / 2);
                name.pivot = new Vector2((i) % 2, (i) / 2);
                name.anchoredPosition = new Vector2(0, 0);
                
                cam.gameObject.GetComponent<Mover>().ObjectToMove.name = "Player " + (i + 1);

                // Keyboard and controller players get separate counters, so the binding suffixes
                // run 1, 2, and so on, with controllers getting 1C, 2C, and so on.
                if (PlayerPrefs.GetInt("P" + (i + 1) + "Controller", 0) == 1) // Sets controls to be controller or keyboard.
                {
                    cam.gameObject.GetComponent<Mover>().KeyNameModifier = controllerBind + "C";
                    controllerBind++;
                }
                else
                {
                    cam.gameObject.GetComponent<Mover>().KeyNameModifier = "" + keyboardBind;
                    keyboardBind++; 
                }

                // Viewports lie on a grid with as many columns as the ceiling of the square root
                // of the player count. Example: 3 players give 2 columns with 2 rows, so player 2
                // is at (0, 0.5) with size 0.5 by 0.5.
                var rect = new Rect((i % Mathf.Ceil(Mathf.Sqrt(amountOfPlayers))) / Mathf.Ceil(Mathf.Sqrt(amountOfPlayers)),
                    Mathf.Floor(i / Mathf.Ceil(Mathf.Sqrt(amountOfPlayers))) / Mathf.Round(Mathf.Sqrt(amountOfPlayers)),
                    1f / Mathf.Ceil(Mathf.Sqrt(amountOfPlayers)),
                    1 / Mathf.Round(Mathf.Sqrt(amountOfPlayers)));
                cam.rect = rect;

                if (amountTiles > 0 && Tiles[0] != null)
                {
                    // Spawns players near the map center, measured by the size of the first tile.
                    newPlayer.transform.localPosition = new Vector3(
                        Tiles[0].transform.localScale.x * Size / 2f,
                        1,
                        Tiles[0].transform.localScale.z * Size / 2f);
                }

                // Spreads players by their grid cell so they do not stack; the offset is at most
                // about one column count in units.
                newPlayer.transform.localPosition += // Shifts the player based on its number.
                    new Vector3(
                        (i % Mathf.Ceil(Mathf.Sqrt(amountOfPlayers))) / Mathf.Ceil(Mathf.Sqrt(amountOfPlayers)),
                        0,
                        Mathf.Floor(i / Mathf.Ceil(Mathf.Sqrt(amountOfPlayers))) / Mathf.Round(Mathf.Sqrt(amountOfPlayers)))
                    * Mathf.Ceil(Mathf.Sqrt(amountOfPlayers));
            }

            if (wall != null)
            {
                // Clears a 3 by 3 block at the center to tile 0 so spawning players are not
                // blocked. This only happens when BasePlayer is set.
                for (int i = Size / 2 - 1; i <= Size / 2 + 1; i++)
                {
                    for (int j = Size / 2 - 1; j <= Size / 2 + 1; j++)
                    {
                        wall[i, j] = 0;
                    }
                }
            }
        }

        if (amountTiles <= 0)
        {
            return;
        }

        for (int i = 0; i < Size; i++)
        {
            for (int j = 0; j < Size; j++)
            {
                // Tiles are spaced by the scale of tile 0, whatever type the tile is.
                var newTile = Instantiate(Tiles[wall[i, j]],
                    new Vector3(i * Tiles[0].transform.localScale.x,
                    0,
                    j * Tiles[0].transform.localScale.z), Tiles[wall[i, j]].transform.rotation);

                // BaseParent is to ensure the parent script does not follow the player
                // SetActive is used because the prefab is inactive on build.

                newTile.transform.parent = BaseParent;
                newTile.SetActive(true);                
            }
        }
    }

    /// <summary>
    /// Generates a 2D array using datapoints.
    /// </summary>
    /// <param name="percentage">The percentage chance that the sample will be a wall.</param>
    /// <param name="sizeX">The X axis size of the map.</param>
    /// <param name="sizeY">The Y axis size of the map.</param>
    /// <param name="options">The amount of different prefabs to choose from</param>
    /// <returns></returns>
    private int[,] generateCave(float percentage, int sizeX, int sizeY, int options)
    {
        int[,] walls = new int[sizeX, sizeY];

        for (int i = 0; i < sizeX; i++) // Generates the initial map
        {
            for (int j = 0; j < sizeY; j++)
            {
                // The integer Random.Range excludes options, so values are valid tile indexes.
                walls[i, j] = Random.Range(0, options);
            }
        }

        // Smoothing is done in place, so cells already updated affect their neighbours later in
        // the same pass.
        for (int i = 0; i < sizeX; i++) // Loops through to create layer based on data
        {
            for (int j = 0; j < sizeY; j++)
            {
                walls[i, j] = countAdjacent(walls, i, j, sizeX, sizeY, options);
            }
        }

        return walls;
    }

    /// <summary>
    /// Returns the most occurring prefabs adjacent to the subject (wrapped around the edges of the map).
    /// </summary>
    /// <param name="walls">The current map to look over.</param>
    /// <param name="i1">The tile to look around.</param>
    /// <param name="j1">The other tile to look around.</param>
    /// <param name="sizeX">The x axis size of the map.</param>
    /// <param name="sizeY">The y axis size of the map.</param>
    /// <param name="options">The amount of different prefabs to choose from</param>
    /// <returns></returns>
    private int countAdjacent(int[,] walls, int i1, int j1, int sizeX, int sizeY, int options)
    {
        // Counts each tile type over the 3 by 3 neighbourhood, including the cell itself.
        int[] holder = new int[options];
        int highest = 0;

        for (int i = 0; i < options; i++)
        {
            holder[i] = 0;
        }

        for (int i = i1 - 1; i <= i1 + 1; i++)
        {
            for (int j = j1 - 1; j <= j1 + 1; j++)
            {
                int i3 = i;
                int j3 = j;

				// Out-of-range indexes wrap around to the opposite edge, so edge cells count tiles
				// from across the map.
				if (i3 < 0)
				{
					i3 = sizeX - 1;
				}
				if (j3 < 0)
				{
					j3 = sizeY - 1;
				}
				if (i3 >= sizeX)
				{
					i3 = 0;
				}
				if (j3 >= sizeY)
				{
					j3 = 0;
				}

                holder[walls[i3, j3]]++;

                // Using >= means a tie goes to the type that reached the count last in scan order.
                if (holder[walls[i3, j3]] >= holder[highest])
                {
                    highest = walls[i3, j3];
                }
            }
        }

        return highest;
    }
}
