/// <summary>
/// Road: its move type and its lanes of waypoints.
/// </summary>
public interface IRoad : IRoad_Data
{
}
