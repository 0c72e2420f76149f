/// <summary>
/// Three states, none, first and twice, numbered 0 to 2, with none as the default.
/// </summary>
public enum TwicePlayType
{
    none,
    first,
    twice
}
