/// <summary>
/// Holds the start screen's button object as a public reference.
/// </summary>
public class rStartClick : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject startButton;

	public rStartClick()
	{
	}
}
