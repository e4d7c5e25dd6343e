/// <summary>
/// Contract for showing or hiding a character's range display.
/// </summary>
public interface ICharacter_ShowRanger
{
    void ShowRanger(bool show);
}
