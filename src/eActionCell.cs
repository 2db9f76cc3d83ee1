/*
 * Forwards yes and no clicks to the sibling ActionCellController, which does or discards the
 * action.
 */
using UnityEngine;

public class eActionCell: MonoBehaviour {
	private ActionCellController controller;

	private void Start() {
		// Clicks need this lookup to have run first.
		controller = GetComponent<ActionCellController>();
	}

	public void YesClicked() {
		controller.DoAction();
	}
	public void NoClicked() {
		controller.DiscardAction();
	}
}
