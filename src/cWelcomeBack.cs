/// <summary>
/// Shown when the server no longer knows this session or device (the account was taken up on
/// another device): OK loads the game again from the Loading scene.
/// </summary>
public class cWelcomeBack : Singleton<cWelcomeBack>
{
	private bool isOpen;

	protected cWelcomeBack()
	{
	}

	public void Open()
	{
		// Several failed requests may report the same error; one dialog is enough.
		if (isOpen)
			return;

		isOpen = true;
		Singleton<cCommonDialog>.Instance.Show("KEY_WELCOME_BACK", "KEY_RECVRD_ON_ANOTHER_DEVICE", cCommonDialog.dialogButtonType.Ok, Reload);
	}

	public void Reload()
	{
		isOpen = false;
		Singleton<cErrorHandler>.Instance.deviceError = false;
		Singleton<cLoading>.Instance.RetryConnection();
	}
}
