/// <summary>
/// The player whose message opened the chat context menu; the menu's buttons act on this name.
/// </summary>
public class mContextMenu
{
    public string username;
    public int level;
}
