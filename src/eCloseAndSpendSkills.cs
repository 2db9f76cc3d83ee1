/*
 * On Spend, closes the level-up dialog at once, without the frame delay, and opens the skills page
 * of the stats panel.
 */
using UnityEngine;

public class eCloseAndSpendSkills : MonoBehaviour
{
    public void SpendTapped()
    {
        Singleton<cLevelUp>.Instance.CloseLevelUpDialog();
        Singleton<cStats>.Instance.Open(cStats.CurrentView.skills, false);
    }
}
