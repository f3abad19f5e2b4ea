using UnityEngine;

/// <summary>
/// On the object tagged "GamePlay": counts the defeated enemies and completes the level once all
/// of the level's enemies are down.
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static int enemycount;
    public int TotalEnemies;
    public GameObject LevelComplete;

    void Start()
    {
        enemycount = 0;
    }

    public void EnemyCheck()
    {
        if (enemycount >= TotalEnemies)
        {
            LevelComplete.SetActive(true);
        }
    }
}
