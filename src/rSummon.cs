/*
 * References for the summon tier prefab, read by cSummonView. Per-tier arrays are indexed by tier
 * minus one, and timer labels by tier minus two.
 */
using UnityEngine;

public class rSummon : MonoBehaviour {
    public SNSUISpriteAnimation[] spriteAnimationList;
    public Transform[] tierList;
    public UILabel[] titleLblList, costLblList, timerLblList, summonBtnLblList;
    public GameObject summonBlocker;
    public Transform[] glowList;
    public UILabel playerGems;
}
