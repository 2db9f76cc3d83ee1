/*
 * Forwards the guide's close action to the cAllianceGuideView singleton.
 */
using UnityEngine;

public class eAllianceGuide : MonoBehaviour {
	public void Close() {
		Singleton<cAllianceGuideView>.Instance.Close();
	}
}
