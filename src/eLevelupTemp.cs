/*
 * Click handler that runs the normal level-up check, tutorial guard included.
 */
using UnityEngine;

public class eLevelupTemp : MonoBehaviour
{
    public void OnClick()
    {
        Singleton<cLevelUp>.Instance.CheckForLevelUp();
    }
}
