/*
 * Passes open and close requests for the VIP reward detail tab to cVipDetailView.
 */
using UnityEngine;

public class cVipDetail : Singleton<cVipDetail>
{
    protected cVipDetail()
    {

    }

    public void Open()
    {
        Singleton<cVipDetailView>.Instance.Open();
    }

    public void Close()
    {
        Singleton<cVipDetailView>.Instance.Close();
    }
}
