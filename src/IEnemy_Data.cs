/// <summary>
/// Exposes an enemy's EnemyData.
/// </summary>
public interface IEnemy_Data
{
    EnemyData enemyData { get; }
}
