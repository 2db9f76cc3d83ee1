using UnityEngine;

/// <summary>
/// The attack and scout buttons of one opponent row in the raids list; both act on the row's
/// playerName. In the tutorial the attack goes through the tutorial's step.
/// </summary>
public class eRaidsCell : MonoBehaviour
{
	public void AttackBtnClicked()
	{
		rRaidsCell cell = gameObject.GetComponent<rRaidsCell>();
		if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			Singleton<cTutorialNew>.Instance.RaidListAttackSelected(cell.playerName);
		}
		else
		{
			Singleton<cRaids>.Instance.AttackBtnClicked(cell.playerName);
		}
	}

	public void ScoutBtnClicked()
	{
		Singleton<cRaids>.Instance.ScoutBtnClicked(gameObject.GetComponent<rRaidsCell>().playerName);
	}
}
