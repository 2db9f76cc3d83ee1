/*
 * Button handlers for the dev panel, holding no state: most forward a tap to
 * cDevFunctionalityPanel, one resets cUpdateView, and ZUP and ZDOWN step the static IsoShader.z by
 * one.
 */
using UnityEngine;

public class eDevFunctionalityPanel : MonoBehaviour
{
		public void CloseButtonTapped ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.Close ();
		}
		
		public void ChineseButtonTapped ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.SelectChinese ();
		}
		
		public void EnglishButtonTapped ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.SelectEnglish ();
		}
	
		public void HeroBuyerButtonTapped ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.OpenHeroBuyer ();
		}
		
		public void ResetButtonTapped ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.ResetGame ();
		}
	
		public void LevelupButtonTapped ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.Levelup ();
		}

		public void ZUP ()
		{
				// No bounds are applied here, so repeated taps keep moving z.
				IsoShader.z++;
		}

		public void ZDOWN ()
		{
				IsoShader.z--;
		}
	
		/// <summary>
		/// This handler and the next pass a fixed true or false rather than flipping the current
		/// flag.
		/// </summary>
		public void EnableDebugModeInBattle ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.EnableDebugModeInBattle (true);
		}

		public void DisabeDebugModeInBattle ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.EnableDebugModeInBattle (false);
		}

		public void ResetUpdateShown()
		{
				Singleton<cUpdateView>.Instance.ResetUpdateShown();
		}

		public void IsoEditorEnableDisable ()
		{
				Singleton<cDevFunctionalityPanel>.Instance.IsoEditorEnableDisable ();
		}
}
