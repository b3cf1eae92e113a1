using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wraps a list of sprites so nested lists can be serialized in the inspector.
/// </summary>
[System.Serializable]
public class SpriteList
{
    /// <summary>
    /// List of sprites.
    /// </summary>
    public List<Sprite> Sprites;
}
