/// <summary>
/// Lists the three play modes: normal, rankEndless and questKillEnemies.
/// </summary>
public enum GameMode
{
    normal,
    rankEndless,
    questKillEnemies
}
