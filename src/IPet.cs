/// <summary>
/// Pet unit: an army unit linked to its UI slot, with a range display.
/// </summary>
public interface IPet : IArmy, IPet_Data, ICharacter_ShowRanger
{
}
