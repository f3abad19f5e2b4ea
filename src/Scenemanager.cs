using UnityEngine;

/// <summary>
/// Tells the scripts which level is loaded: currentScene is its build index.
/// </summary>
public class Scenemanager : MonoBehaviour
{
    public static int currentScene;

    void Awake()
    {
        currentScene = Application.loadedLevel;
    }
}
