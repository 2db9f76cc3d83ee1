/*
 * Forwards each button of the wilted-crop dialog to the matching cReviveView method, which holds
 * the selected crop and the dialog state.
 */
using UnityEngine;

public class eReviveTaps : MonoBehaviour
{
    public void CleanTapped()
    {
        Singleton<cReviveView>.Instance.CleanTapped();
    }

    public void ReviveTapped()
    {
        Singleton<cReviveView>.Instance.ReviveTapped();
    }

    public void BuyPotionsTapped()
    {
        Singleton<cReviveView>.Instance.BuyPotionsTapped();
    }

    public void CloseTapped()
    {
        Singleton<cReviveView>.Instance.Close();
    }
}
