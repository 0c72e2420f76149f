/// <summary>
/// Window ids run from None at -1 to Shop at 8, so a default value is NewGameAlert.
/// </summary>
public enum WindowState
	{
		None = -1,
		NewGameAlert,
		Option,
		Map,
		GameAnswer,
		Hint,
		TrailAlert,
		AlertWindow,
        TVHintWindow,
        Shop
	}
