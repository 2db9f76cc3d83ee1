/*
 * Forwards the enhancement result dialog's close, hint and hint-close button taps to the
 * cEnhancementResultPanel singleton.
 */
using UnityEngine;

public class eEnhancementResultPanel : MonoBehaviour {

    public void CloseButtonTapped() {
        Singleton<cEnhancementResultPanel>.Instance.PackupDetails();
    }

    public void HintButtonTapped() {
        Singleton<cEnhancementResultPanel>.Instance.OpenHintDialog();
    }

    public void CloseHintButtonTapped() {
        Singleton<cEnhancementResultPanel>.Instance.CloseHintDialog();
    }
}
