/*
 * Two options, doing nothing or enabling then playing; DoNothing is the default value.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
}
