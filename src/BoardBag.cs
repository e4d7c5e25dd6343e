/// <summary>
/// The bag board: the same tab board as BoardRune, its first tab BoardBag_Rune.
/// </summary>
public class BoardBag : BoardRune
{
}
