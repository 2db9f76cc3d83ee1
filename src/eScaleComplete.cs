/*
 * Handler whose ScaleComplete method turns on the level-up view's blocker.
 */
using UnityEngine;

public class eScaleComplete : MonoBehaviour
{

    public void ScaleComplete()
    {
        Singleton<cLevelUpView>.Instance.EnableBlocker();
    }

}
