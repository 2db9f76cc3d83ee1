/*
 * Close button handler that forwards to cSummonHeroView.PackupDetails.
 */
using UnityEngine;


public class eSummonHero : MonoBehaviour {
    public void CloseButtonTapped() {
        cSummonHeroView.Instance.PackupDetails();
    }
}
