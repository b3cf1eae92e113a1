/*
 * Gives the renderer's second material a random texture from Textures on start.
 */
using UnityEngine;

public class RandomPicture : MonoBehaviour
{
    public Texture[] Textures;

    private void Start()
    {
        GetComponent<Renderer>().materials[1].mainTexture = Textures[Random.Range(0, Textures.Length)];
    }
}
