/// <summary>
/// Two small enums: enemy kind (normal or boss) and slider direction (horizontal or vertical).
/// </summary>
public enum EnemyType
{
    normal,
    boss,
}

public enum DirectionSlider
{
    horizontal,
    vertical
}
