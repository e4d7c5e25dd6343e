/*
 * Passes a move-out or move-in request to every EnemyCallWave in the serialized array, and each
 * enemy then starts after its own random delay.
 */
using UnityEngine;

public class EnemiesCallWave : MonoBehaviour
{
    [SerializeField] private EnemyCallWave[] allEnemies;

    public void MoveEnemiesOut()
    {
        for (int i = 0; i < allEnemies.Length; i++)
        {
            allEnemies[i].MoveOut();
        }
    }

    public void MoveEnemiesInt()
    {
        for (int i = 0; i < allEnemies.Length; i++)
        {
            allEnemies[i].MoveIn();
        }
    }
}
