/// <summary>
/// Handles the start screen: StartClicked switches the UI manager to Loading.
/// </summary>
public class cStart : Singleton<cStart>
{
	protected cStart()
	{
	}

	public void Initialize()
	{
	}

	public void OnClose()
	{
	}

	public void StartClicked()
	{
		Singleton<cUIManger>.Instance.SetUI(cUIManger.UI.Loading);
	}
}
