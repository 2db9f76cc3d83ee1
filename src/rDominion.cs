/*
 * Holds the region map's widget references for cDominion. The per-region arrays are indexed by
 * region, except selectDominionLabel, whose entry 0 takes the first label key and whose entry i +
 * 1 holds region i's name.
 */
using UnityEngine;

public class rDominion : Singleton<rDominion>
{
    // overlay
	public GameObject dominionMenu;
	public GameObject dominionDialog;

	public GameObject dominionBlocker;

	public UILabel dominionMainLabel;
	public UILabel dominionDialogOkLabel;

	public GameObject[] selectDominionDisableBtn;
	public GameObject[] selectDominionBtn;
    public GameObject[] dominionSelectionGlow;
	public GameObject[] dimonds;

	public UILabel[] levelsToUnlock;
	public UILabel[] levelsToUnlockText;
    public UILabel[] selectDominionLabel;

	public GameObject currentCrown;

	public UILabel unlockDominionText;

	public UILabel cancelBtnLabel;
	public UILabel buyBtnLabel;
}
