/*
 * Closes the hero buyer dialog when its close button is tapped.
 */
using UnityEngine;

public class eHeroBuyerDialog : MonoBehaviour 
{
    public void CloseButtonTapped() {
        Singleton<cHeroBuyerDialog>.Instance.Close();
    }
}
