/*
 * Closes the champions dialog when its close button is tapped.
 */
using UnityEngine;

public class eViewChampionsDialog : MonoBehaviour 
{
    public void CloseButtonTapped() {
        Singleton<cViewChampionsDialog>.Instance.Close();
    }
}
