/*
 * Forwards the hub map's close and reset button taps to the cHubMapPanel singleton.
 */
using UnityEngine;

public class eHubMapPanel : MonoBehaviour
{
   public void CloseButtonTapped()
   {
		Singleton<cHubMapPanel>.Instance.Close();           
   }

   public void ResetButtonTapped()
   {
      Singleton<cHubMapPanel>.Instance.ResetCharacterPosition();
   }
}
