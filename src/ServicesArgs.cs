// WindowsPhone的参数类
public class WPAchievementArg : System.EventArgs
{
    public string id;
    /// <summary>
    /// Action passed to whoever handles this argument, alongside the id.
    /// </summary>
    public System.Action complete;
}

public class WPScoreArg : System.EventArgs
{
    public string id;
    public double value;
}
