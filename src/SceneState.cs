/// <summary>
/// None is -1, so Main is 0, and a default value is Main rather than None.
/// </summary>
public enum SceneState
	{
		None = -1,
		Main,
		Game,
		About,
		Start,
		Instrution,
		Option,
		Achievement
	}
