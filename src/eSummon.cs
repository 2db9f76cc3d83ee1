/*
 * Button handlers that pass a fixed tier, 1 to 5, to cSummon.SummonTierTap.
 */
using UnityEngine;


public class eSummon : MonoBehaviour {
    public void SummonTier1Tapped() {
        cSummon.Instance.SummonTierTap(1);
    }

    public void SummonTier2Tapped() {
        cSummon.Instance.SummonTierTap(2);
    }

    public void SummonTier3Tapped() {
        cSummon.Instance.SummonTierTap(3);
    }

    public void SummonTier4Tapped() {
        cSummon.Instance.SummonTierTap(4);
    }

    public void SummonTier5Tapped() {
        cSummon.Instance.SummonTierTap(5);
    }
}
