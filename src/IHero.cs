/// <summary>
/// Hero unit: an army unit with hero data and a range display.
/// </summary>
public interface IHero : IArmy, IHero_Data, IHero_Display
{
}
