/// <summary>
/// Event arguments carrying a single string value.
/// </summary>
public class SimpleArgs : EventBaseArgs
{
    public string value;
}
