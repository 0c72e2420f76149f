/// <summary>
/// Event arguments carrying a dialog title and message text.
/// </summary>
public class DialogArgs : EventBaseArgs
{
    public string title;
    public string message;
}
