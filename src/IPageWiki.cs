/// <summary>
/// Contract for a wiki page that performs one action.
/// </summary>
public interface IPageWiki
{
    void Action();
}
