/// <summary>
/// Component that forwards a start click to the cStart singleton.
/// </summary>
public class eStartClick : UnityEngine.MonoBehaviour
{
	public eStartClick()
	{
	}

	public void StartClicked()
	{
		Singleton<cStart>.Instance.StartClicked();
	}
}
