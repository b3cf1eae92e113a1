/*
 * A serializable wrapper around a GameObject list, which lets Unity serialize it as a field.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayerSelectionParts
{
    public List<GameObject> Parts;
}
