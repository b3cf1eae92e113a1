/*
 * Builds a house room by room on a shared grid. Start clears the map and builds the first room
 * around cell (0,0). Each door it places carries a DoorGenerator, which calls GenerateThisRoom for
 * the cell beyond it when a player walks in. Each room claims free cells, may receive the win
 * object if it lies deep enough, and turns every edge facing free space into a door or a wall.
 */
using System.Collections.Generic;
using UnityEngine;

public class DoorData
{
    public Vector2 Pos;
    public Vector2Int Direction;

    public DoorData(Vector2 pos, Vector2Int direction)
    {
        Pos = pos;
        Direction = direction;
    }
}

public class GenerateRoom : MonoBehaviour
{
    /// <summary>
    /// Cell values: 0 means free, otherwise the number of the room that owns the cell. The map is
    /// static, so all doors share one map.
    /// </summary>
    public static int[,] HouseMap;
    public static int RoomCount;

    public float TrueSizeModifier;
    public int MaxMapSize;
    public Vector2Int MinSize;
    public Vector2Int MaxSize;

    public List<GameObject> PossibleFloors;
    public List<GameObject> PossibleWalls;

    public GameObject DoorWall;
    public GameObject WinObject;

    private int mod => MaxMapSize / 2;

    // The room number of a cell, or -1 for a cell off the map.
    private int cell(int x, int y) => x + mod >= 0 && y + mod >= 0 && x + mod < MaxMapSize && y + mod < MaxMapSize ? HouseMap[x + mod, y + mod] : -1;

    private GameObject randomFloor => PossibleFloors[Random.Range(0, PossibleFloors.Count)];
    private GameObject randomWall => PossibleWalls[Random.Range(0, PossibleWalls.Count)];

    private void Start()
    {
        for (int i = 1; i < PossibleFloors.Count; i++)
        {
            // Floors 1 and 2 share key "0:0", floors 3 and 4 share "0:1", and so on; floor 0 is
            // always kept. Entries are nulled first and removed after the loop, so indices stay
            // fixed while they are tested.
            if (PlayerPrefs.GetInt("0:" + (i / 2), 1) != 1)
                PossibleFloors[i] = null;
        }
        PossibleFloors.RemoveAll((GameObject a) => a == null);

        RoomCount = 0;
        HouseMap = new int[MaxMapSize, MaxMapSize];

        GenerateThisRoom(Vector2Int.zero, Vector2Int.zero);
    }

    public void GenerateThisRoom(Vector2Int origin, Vector2Int direction, int level = 0)
    {
        // Debug
        Debug.DrawLine(new Vector3(origin.x * TrueSizeModifier, 0, origin.y * TrueSizeModifier), new Vector3((origin.x + direction.x) * TrueSizeModifier, 10, (origin.y + direction.y) * TrueSizeModifier), Color.yellow, 1f);

        // If the cell beyond the door is already used, nothing is built and the door opens onto
        // the existing room. Nothing is built off the map either.
        if (cell(origin.x + direction.x, origin.y + direction.y) != 0)
            return;

        // This is the new room's number; from the 25th room on, each further room adds one to the
        // "TE" stat.
        RoomCount++;
        if (RoomCount >= 25)
            AchievementUIController.Instance.AddStat("TE");

        level++;

        // Int ranges exclude the maximum, so each side is MinSize to MaxSize - 1 cells long.
        Vector2Int size = new Vector2Int
        {
            x = Random.Range(MinSize.x, MaxSize.x),
            y = Random.Range(MinSize.y, MaxSize.y)
        };

        Vector2Int corner = Vector2Int.zero;
        if (direction.x != 0)
            corner = new Vector2Int(origin.x + direction.x, origin.y - size.y / 2);
        else if (direction.y != 0)
            corner = new Vector2Int(origin.x - size.x / 2, origin.y + direction.y);
        else corner = new Vector2Int(origin.x - size.x / 2, origin.y - size.y / 2);

        // Debug
        Debug.DrawLine(new Vector3(corner.x * TrueSizeModifier, 0, corner.y * TrueSizeModifier), new Vector3(corner.x * TrueSizeModifier, 7, corner.y * TrueSizeModifier), Color.blue, 1f);

        List<DoorData> possibleDoors = new List<DoorData>();
        // Sign(0.5 + d) is -1 only for a negative door direction, so the loops below walk away
        // from the door. Example: origin (2,0), direction left and size (3,4) give corner (1,-2),
        // x = 1, 0, -1 and y = -2 to 1.
        Vector2Int directionModifier = new Vector2Int((int)Mathf.Sign(0.5f + direction.x), (int)Mathf.Sign(0.5f + direction.y));

        // Winobject;
        Debug.Log("Level: " + level);

        if (level >= 5)
        {
            // The chance is 1 in max(1, 10 - level): 1 in 5 at level 5, 1 in 2 at level 8, and
            // certain from level 9. Every room at level 5 or deeper rolls, so several win objects
            // can appear.
            if (Random.Range(0, Mathf.Max(1, 10 - level)) < 1)
            {
                GameObject obj = Instantiate(WinObject);
                obj.transform.position = new Vector3(Random.Range(corner.x * TrueSizeModifier, (corner.x + (size.x - 1) * directionModifier.x) * TrueSizeModifier), 0, Random.Range(corner.y * TrueSizeModifier, (corner.y + (size.y - 1) * directionModifier.y) * TrueSizeModifier));

                Debug.Log(obj.transform.position);

                Debug.DrawRay(obj.transform.position, Vector3.up * 10, Color.yellow, 100f);
                obj.SetActive(true);
            }
        }

        for (int x = corner.x; x * directionModifier.x < corner.x * directionModifier.x + size.x; x += directionModifier.x)
        {
            for (int y = corner.y; y * directionModifier.y < corner.y * directionModifier.y + size.y; y += directionModifier.y)
            {
                // Debug
                Debug.DrawLine(new Vector3(x * TrueSizeModifier, 0, y * TrueSizeModifier), new Vector3(x * TrueSizeModifier, 5, y * TrueSizeModifier), Color.red, 1f);
                 
                // Cells owned by earlier rooms are skipped, so an overlapping room takes whatever
                // free cells remain.
                if (cell(x, y) == 0)
                {
                    GameObject obj;
                    // The door's target cell and any cell within one step of (0,0) always use
                    // floor 0.
                    if ((x == origin.x + direction.x && y == origin.y + direction.y) || Mathf.Abs(x) + Mathf.Abs(y) <= 1)
                        obj = Instantiate(PossibleFloors[0]);
                    else obj = Instantiate(randomFloor);
                    obj.transform.position = new Vector3(x * TrueSizeModifier, 0, y * TrueSizeModifier);
                    obj.SetActive(true);

                    HouseMap[x + mod, y + mod] = RoomCount;
                }
            }
        }

        // Search and save possible doors
        for (int x = corner.x; x * directionModifier.x < corner.x * directionModifier.x + size.x; x += directionModifier.x)
        {
            for (int y = corner.y; y * directionModifier.y < corner.y * directionModifier.y + size.y; y += directionModifier.y)
            {
                // Every edge of this room's own cells facing an empty cell or the map's edge
                // becomes a door or wall candidate, halfway between the two cells.
                if (cell(x, y) != RoomCount)
                    continue;

                // An edge facing another room gets nothing, because that room already placed a
                // door or wall there while this cell was still free.
                if (cell(x - 1, y) <= 0)
                    possibleDoors.Add(new DoorData(new Vector2(x - 0.5f, y), Vector2Int.left));

                if (cell(x + 1, y) <= 0)
                    possibleDoors.Add(new DoorData(new Vector2(x + 0.5f, y), Vector2Int.right));

                if (cell(x, y - 1) <= 0)
                    possibleDoors.Add(new DoorData(new Vector2(x, y - 0.5f), Vector2Int.down));

                if (cell(x, y + 1) <= 0)
                    possibleDoors.Add(new DoorData(new Vector2(x, y + 0.5f), Vector2Int.up));
            }
        }

        // Doors generation
        int amount = Random.Range(Mathf.Min(1, possibleDoors.Count), possibleDoors.Count / 3);
        // amount comes from an int range that excludes its maximum: 12 candidates give 1 to 3
        // doors, and no candidates give 0.
        for (int i = 0; i < amount; i++)
        {
            DoorData pos = possibleDoors[Random.Range(0, possibleDoors.Count)];
            possibleDoors.Remove(pos);

            // The world position scales the height too (0.25 × TrueSizeModifier). A fractional y
            // means an up or down edge, which turns the piece 90°.
            GameObject door = Instantiate(DoorWall, new Vector3(pos.Pos.x, 0.25f, pos.Pos.y) * TrueSizeModifier, Quaternion.Euler(0f, ((int)pos.Pos.y != pos.Pos.y ? 90 : 0), 0f));
            door.SetActive(true);

            DoorGenerator dGenerator = door.GetComponentInChildren<DoorGenerator>();
            dGenerator.Level = level;
            var dir = pos.Direction;
            dGenerator.Direction = dir;
            // Steps back half a cell to this room's cell; for example, (2.5,1) facing right gives
            // (2,1). The new room then gets level + 1.
            dGenerator.Pos = new Vector2Int(Mathf.RoundToInt(pos.Pos.x - dir.x / 2f), Mathf.RoundToInt(pos.Pos.y - dir.y / 2f));
            dGenerator.Generator = this;
        }

        // Candidates not chosen as doors become random walls.
        foreach (DoorData pos in possibleDoors)
        {
            GameObject wall = Instantiate(randomWall, new Vector3(pos.Pos.x, 0.25f, pos.Pos.y) * TrueSizeModifier, Quaternion.Euler(0f, ((int)pos.Pos.y != pos.Pos.y ? 90 : 0), 0f));
            wall.SetActive(true);
        }
    }
}
