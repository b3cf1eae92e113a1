/*
 * Declares floor, wall and size settings; its empty Start builds nothing.
 */
using UnityEngine;

public class GenerateHouse : MonoBehaviour
{
    public GameObject[] Floors;
    public GameObject Wall;
    public int Size = 10;

    private int[,] map;

    private void Start()
    {
        
    }
}
