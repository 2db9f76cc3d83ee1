/*
 * Closes the info popup when the player clicks elsewhere, listening to every NGUI click from Start
 * onward.
 */
using UnityEngine;

public class eQuestHudInfo : MonoBehaviour{
    public void Start()
    {
        UICamera.onClick += Clicked;
    }

    public void Clicked(GameObject obj)
    {
        if (Singleton<cQuestHudInfo>.Instance.isOpen)
        {
            if (!obj.CompareTag(Singleton<cQuestHudInfo>.Instance.hudInfoRefs.gameObject.tag))
            {
                // Clicks on the level or energy counters are left alone, so their own handlers can
                // reopen the popup with new content.
                if (obj.CompareTag(Singleton<cQuestHudInfo>.Instance.hubHudRefs.playerLevel.transform.parent.tag)
                || obj.CompareTag(Singleton<cQuestHudInfo>.Instance.hubHudRefs.playerEnergy.transform.parent.tag)
                )
                {
                    return;
                }
                Singleton<cQuestHudInfo>.Instance.Close();
            }
        }
    }
}
