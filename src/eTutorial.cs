/*
 * Relays tutorial button clicks to the matching cTutorialNew singleton methods, one handler per
 * button. It has no state or logic of its own, so behaviour changes belong in cTutorialNew.
 */
using UnityEngine;

public class eTutorial : MonoBehaviour
{
    public void AssistantClicked ()
    {
        cTutorialNew.Instance.ExucuteTutorialStep();
    }

    public void RecoverAccountButtonClicked ()
    {
        cTutorialNew.Instance.RecoverAccount ();
    }

    public void HeroDialogAssitantPopupClicked ()
    {
      cTutorialNew.Instance.ShowCloseHeroArrow ();  
    }

    public void BattleAssitantPopupClicked ()
    {
        cTutorialNew.Instance.ShowBattleVictoryArrow ();
    }

    public void levelUpAssitantPopupClicked ()
    {
      cTutorialNew.Instance.ShowSpendArrow ();
    }
}
