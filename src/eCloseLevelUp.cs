/*
 * Close button handler: does nothing in tutorial mode and otherwise starts cLevelUp's
 * frame-delayed close.
 */
using UnityEngine;

public class eCloseLevelUp : MonoBehaviour
{
    public void CloseTapped()
    {
        if (Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            return;
        }

        Singleton<cLevelUp>.Instance.Close();
    }
}
