/// <summary>
/// Event arguments carrying a notification's title, message and seconds value.
/// </summary>
public class NotificationArgs : EventBaseArgs
{
    public string title;
    public string message;
    public int seconds;
}
