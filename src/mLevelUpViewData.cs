/*
 * Data that cLevelUp fills and cLevelUpView reads for one level-up: the new level, the gains and
 * the items unlocked.
 */
using System.Collections.Generic;
using UnityEngine;

public class mLevelUpViewData
{
    public int playerLevel;
    public int gemsCount;
    public int skillPointsCount;
    public List<mIsoObjectExt> unlockedItems;
}
