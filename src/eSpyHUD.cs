/// <summary>
/// Unity component whose public methods forward each spy panel button event to the same-named
/// method on the cSpyHUD singleton, with no logic of their own.
/// </summary>
public class eSpyHUD : UnityEngine.MonoBehaviour
{
	public eSpyHUD()
	{
	}

	public void DominionClicked()
	{
		Singleton<cSpyHUD>.Instance.DominionClicked();
	}

	public void ProfileClicked()
	{
		Singleton<cSpyHUD>.Instance.ProfileClicked();
	}

	public void BackClicked()
	{
		Singleton<cSpyHUD>.Instance.BackClicked();
	}

	public void ChampionClicked()
	{
		Singleton<cSpyHUD>.Instance.ChampionClicked();
	}

	public void AttackClicked()
	{
		Singleton<cSpyHUD>.Instance.AttackClicked();
	}
}
