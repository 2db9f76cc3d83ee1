/*
 * References for the premium market screen: the two tab roots and their buttons, the balance
 * labels, six slots per tab, and the sale title and timer labels.
 */
using UnityEngine;

public class rPremiumMarket : MonoBehaviour {
    public UITexture gemCharacter;
    public GameObject GemsMarket;
    public GameObject GoldMarket;

    public UIButton gemsTab, goldTab;
    public UILabel gemsTabLbl, goldTabLbl;
    public UILabel userGemsLbl, userGoldLbl;
    public GameObject gemsItem1,gemsItem2,gemsItem3,gemsItem4,gemsItem5,gemsItem6;
    public GameObject goldItem1,goldItem2,goldItem3,goldItem4,goldItem5,goldItem6;
    public UILabel salesTitleLabel;
    public UILabel salesTimerLabel;
}
