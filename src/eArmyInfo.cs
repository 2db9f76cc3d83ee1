/*
 * Button handlers with no state of their own that pass the close, open help and close help clicks
 * to the shared cArmyInfoView instance.
 */
using UnityEngine;

public class eArmyInfo : MonoBehaviour {
	public void closeBtnClick() {
		Singleton<cArmyInfoView>.Instance.Close();
	}

	public void CloseArmyInfoHelp() {
		Singleton<cArmyInfoView>.Instance.CloseArmyInfoHelp();
	}

	public void OpenArmyInfoHelp() {
		Singleton<cArmyInfoView>.Instance.OpenArmyInfoHelp();
	}
}
