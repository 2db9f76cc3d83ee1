/*
 * Forwards the evolution result dialog's close, hint and hint-close button taps to PackupDetails,
 * OpenHintDialog and CloseHintDialog on the cEvolutionResultPanel singleton.
 */
using UnityEngine;

public class eEvolutionResultPanel : MonoBehaviour {

    public void CloseButtonTapped() {
        Singleton<cEvolutionResultPanel>.Instance.PackupDetails();
    }

    public void HintButtonTapped() {
        Singleton<cEvolutionResultPanel>.Instance.OpenHintDialog();
    }

    public void CloseHintButtonTapped() {
        Singleton<cEvolutionResultPanel>.Instance.CloseHintDialog();
    }
}
