/*
 * Keeps a static placed-object count that any script can set and read, and loads scenes by name.
 */
using UnityEngine;


public class LoadMapLevels
{

    public static int currentCountOfPlacedObjects = 0;
    public void LoadMapLevel(string levelName)
    {

        Application.LoadLevel(levelName);
    }

    public static void SetCount(int count)
    {
        currentCountOfPlacedObjects = count;
    }

}
