/*
 * Forwards the info view's close and sell taps to the iso UI and iso singletons.
 */
using UnityEngine;

public class eIsoInfoTaps : MonoBehaviour
{
    public  void    CloseTap()
    {
        Singleton<cIsoUI>.Instance.CloseInfoView();
    }

    public  void    SellItem()
    {
        Singleton<cIso>.Instance.SellItem();
    }

}
