/// <summary>
/// Exposes the CharacterData that describes a character.
/// </summary>
public interface ICharacter_Data
{
    CharacterData characterData { get; }
}
