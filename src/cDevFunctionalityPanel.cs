/*
 * Runs a developer panel. Open builds the panel from a Resources prefab under the HUD camera, the
 * action methods forward to other singletons, and Close destroys it. The label-writing methods use
 * devFunctionalityPanelRef, so Open must run before them. debugMode outlives Close and is
 * reapplied to the fresh labels on the next Open.
 */
using System;
using UnityEngine;

public class cDevFunctionalityPanel : Singleton<cDevFunctionalityPanel>
{
		/// <summary>
		/// Assigned only in Open; every label update reads it.
		/// </summary>
		private rDevFunctionalityPanel devFunctionalityPanelRef;
		public bool debugMode = false;
		public string playerToAttackName = "enter name";
		glLines baseShade;

		protected cDevFunctionalityPanel ()
		{	
		}
	
		void Awake ()
		{
				// Looked up once at Awake, so a glLines created later is not found; it stays null
				// when none exists, which IsoEditorEnableDisable checks.
				baseShade = UnityEngine.Object.FindObjectOfType<glLines>();
		}

		public void Open ()
		{
				GameObject devFunctionalityPanel = UnityEngine.Object.Instantiate (Resources.Load ("DevFunctionalityPanel")) as GameObject;
				// Parenting to the HUD camera, then resetting local position and scale, puts the
				// panel at the camera origin at unit size.
				devFunctionalityPanel.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
				devFunctionalityPanel.transform.localPosition = Vector3.zero;
				devFunctionalityPanel.transform.localScale = Vector3.one;
				devFunctionalityPanelRef = devFunctionalityPanel.GetComponent<rDevFunctionalityPanel> ();
				// The label reflects the current isoScaler state, because the panel is rebuilt on
				// each Open.
				if (Singleton<cHUD>.Instance.hudRefs.isoScaler.activeSelf) {
						devFunctionalityPanelRef.isoEditorLbl.text = "Iso Editor ON";
				} else {
						devFunctionalityPanelRef.isoEditorLbl.text = "Iso Editor OFF";
				}
				// Writes debugMode back so the new toggle label matches it; when on, this also
				// re-reads the target name from the fresh label.
				EnableDebugModeInBattle (debugMode);

		}

		public void Close ()
		{
				UnityEngine.Object.Destroy (devFunctionalityPanelRef.gameObject);
		}

		public void SelectChinese ()
		{
				Singleton<cLocale>.Instance.SelectLanguage(6);
				Singleton<cLoading>.Instance.RetryConnection ();
		}
		
		public void SelectEnglish ()
		{
				Singleton<cLocale>.Instance.SelectLanguage(10);
				Singleton<cLoading>.Instance.RetryConnection ();
		}
	
		public void OpenHeroBuyer ()
		{
				Singleton<cHeroBuyerDialog>.Instance.Open ();
		}
	
		public void ResetGame ()
		{
				Singleton<cLoadingCatalog>.Instance.DeletePreviousLivePlist ();
				Singleton<cPlayerPrefs>.Instance.ClearPrefs ();
				// Both stores are wiped before the dialog appears, and the dialog is shown with no
				// buttons.
				Singleton<cCommonDialog>.Instance.Show ("KEY_ACCOUNT_RECOVERED", "KEY_RESTART_GAME", cCommonDialog.dialogButtonType.None, null);
		}
		
		public void Levelup ()
		{
				Singleton<cLevelUp>.Instance.CheckForLevelUp ();
		}
	
		public void EnableDebugModeInBattle (bool flag)
		{
				debugMode = flag;
				if (debugMode) {
						devFunctionalityPanelRef.battleToggleLbl.text = "ON";
						// The name is captured only when debug mode is switched on; later edits to
						// the label are not read until the next call.
						playerToAttackName = devFunctionalityPanelRef.battleAttackPlayerLbl.text.ToString ();
				} else {
						devFunctionalityPanelRef.battleToggleLbl.text = "OFF";
						playerToAttackName = "Enter Name";
				}
		}

		public void IsoEditorEnableDisable ()
		{
				// Branches on the isoScaler state before switching it, so the label text names the
				// state it is about to enter.
				if (Singleton<cHUD>.Instance.hudRefs.isoScaler.activeSelf) {
						devFunctionalityPanelRef.isoEditorLbl.text = "Iso Editor OFF";
						Singleton<cHUD>.Instance.DisableIsoEditor ();
				} else {
						devFunctionalityPanelRef.isoEditorLbl.text = "Iso Editor ON";
						Singleton<cHUD>.Instance.EnableIsoEditor ();
				}
				// Flips the GL base together with the iso editor, only when a glLines was found at
				// Awake.
				if (baseShade != null)
					baseShade.ToggleGLBase ();

		}
}
