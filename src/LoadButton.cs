/*
 * Replaces the current scene with the scene named by levelName.
 */
using UnityEngine;

public class LoadButton : MonoBehaviour
{
    public void LoadLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }
}
