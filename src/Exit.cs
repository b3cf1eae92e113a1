/*
 * Quits the running application; Quit is public so UI events can call it.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
