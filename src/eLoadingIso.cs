/*
 * When this object starts, it initializes the iso view first and then the HUD.
 */
using UnityEngine;

public class eLoadingIso : MonoBehaviour
{
    private void Start()
    {
        Singleton<cIso>.Instance.Initialize();
        Singleton<cHUD>.Instance.Initialize();
    }
}
