/*
 * Maps each tab button of the alliance manager (join, create, my alliance, scan and options) and
 * the close button to the matching load or close call on cAllianceManager.
 */
using UnityEngine;

public class eAllianceManager : MonoBehaviour {
	public void OpenJoinTab () {
		Singleton<cAllianceManager>.Instance.LoadJoinView();
	}
	public void OpenCreateTab () {
		Singleton<cAllianceManager>.Instance.LoadCreateView();
	}
	public void OpenMyAllianceTab () {
		Singleton<cAllianceManager>.Instance.LoadMyAlliance();
	}
	public void OpenScanTab () {
		Singleton<cAllianceManager>.Instance.LoadScan();
	}
	public void OpenOptionsTab () {
		Singleton<cAllianceManager>.Instance.LoadOptions();
	}
	public void Close () {
		Singleton<cAllianceManager>.Instance.Close();
	}
}
