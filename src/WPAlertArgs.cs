/// <summary>
/// Event arguments holding the alert dialog fields: target object name, title, message, three
/// button labels and three handler names.
/// </summary>
public class WPAlertArgs : EventBaseArgs
{
	public string goName;
	public string title;
	public string message;
	public string positiveLabel;
	public string neutralLabel;
	public string negativeLabel;
	public string positiveHandle;
	public string neutralHandle;
	public string negativeHandle;
}
