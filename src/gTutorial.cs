/// <summary>
/// Tutorial values shared between screens.
/// </summary>
public static class gTutorial
{
	/// <summary>
	/// The int a "5010" (none) value reads as, the same fallback cLoading gives a missing crop id.
	/// </summary>
	public const int KEY_TUTORIAL_INT_DEFAULT = 5010;
}
