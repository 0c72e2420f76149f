/// <summary>
/// Event arguments carrying a recipient address, a title and a message.
/// </summary>
public class EmailArgs : EventBaseArgs
{
    public string mail;
    public string title;
    public string message;
}
