using UnityEngine;

/// <summary>
/// Displays the bounds of a mesh in edit mode.
/// </summary>
[ExecuteInEditMode]
public class ShowMeshBounds : MonoBehaviour
{
    public Color color = Color.green;

    Vector3 v3FrontTopLeft;
    Vector3 v3FrontTopRight;
    Vector3 v3FrontBottomLeft;
    Vector3 v3FrontBottomRight;
    Vector3 v3BackTopLeft;
    Vector3 v3BackTopRight;
    Vector3 v3BackBottomLeft;
    Vector3 v3BackBottomRight;

    /// <summary>
    /// Recalculated every frame so the box follows the collider as it moves or scales, in edit mode
    /// as well.
    /// </summary>
    private void Update()
    {
        CalcPositions();
        DrawBox();
    }

    /// <summary>
    /// Calculates the location of surrounding points to create the mesh bounds.
    /// </summary>
    private void CalcPositions()
    {
        Bounds b;
        // Uses the collider's world-space bounds, not the mesh; with no collider the corners keep
        // their last values.
        Collider col = GetComponent<Collider>();
        if(col != null)
            b = col.bounds;
        else
            return;

        // Each corner is center plus or minus extents on each axis. Example: center (0,0,0) and
        // extents (1,2,3) give a front top left of (-1,2,-3).
        Vector3 v3Center = b.center;
        Vector3 v3Extents = b.extents;

        v3FrontTopLeft     = new Vector3(v3Center.x - v3Extents.x, v3Center.y + v3Extents.y, v3Center.z - v3Extents.z);  // Front top left corner
        v3FrontTopRight    = new Vector3(v3Center.x + v3Extents.x, v3Center.y + v3Extents.y, v3Center.z - v3Extents.z);  // Front top right corner
        v3FrontBottomLeft  = new Vector3(v3Center.x - v3Extents.x, v3Center.y - v3Extents.y, v3Center.z - v3Extents.z);  // Front bottom left corner
        v3FrontBottomRight = new Vector3(v3Center.x + v3Extents.x, v3Center.y - v3Extents.y, v3Center.z - v3Extents.z);  // Front bottom right corner
        v3BackTopLeft      = new Vector3(v3Center.x - v3Extents.x, v3Center.y + v3Extents.y, v3Center.z + v3Extents.z);  // Back top left corner
        v3BackTopRight     = new Vector3(v3Center.x + v3Extents.x, v3Center.y + v3Extents.y, v3Center.z + v3Extents.z);  // Back top right corner
        v3BackBottomLeft   = new Vector3(v3Center.x - v3Extents.x, v3Center.y - v3Extents.y, v3Center.z + v3Extents.z);  // Back bottom left corner
        v3BackBottomRight  = new Vector3(v3Center.x + v3Extents.x, v3Center.y - v3Extents.y, v3Center.z + v3Extents.z);  // Back bottom right corner
    }

    /// <summary>
    /// Draws the bounds of the mesh.
    /// </summary>
    private void DrawBox()
    {
        // Twelve edges: four on the front face, four on the back face, and four joining the two
        // faces. Debug lines only show in the Scene view or with gizmos on.
        Debug.DrawLine(v3FrontTopLeft, v3FrontTopRight, color);
        Debug.DrawLine(v3FrontTopRight, v3FrontBottomRight, color);
        Debug.DrawLine(v3FrontBottomRight, v3FrontBottomLeft, color);
        Debug.DrawLine(v3FrontBottomLeft, v3FrontTopLeft, color);

        Debug.DrawLine(v3BackTopLeft, v3BackTopRight, color);
        Debug.DrawLine(v3BackTopRight, v3BackBottomRight, color);
        Debug.DrawLine(v3BackBottomRight, v3BackBottomLeft, color);
        Debug.DrawLine(v3BackBottomLeft, v3BackTopLeft, color);

        Debug.DrawLine(v3FrontTopLeft, v3BackTopLeft, color);
        Debug.DrawLine(v3FrontTopRight, v3BackTopRight, color);
        Debug.DrawLine(v3FrontBottomRight, v3BackBottomRight, color);
        Debug.DrawLine(v3FrontBottomLeft, v3BackBottomLeft, color);
    }
}
