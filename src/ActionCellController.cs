/*
 * Shows a confirmation cell with a message and two button labels and keeps the caller's callback;
 * DoAction runs that callback when one is set and then hides the cell through DiscardAction.
 */
using UnityEngine;
using UnityEngine.Events;

public class ActionCellController : InfoCellController {
    private UnityAction callback;

    private void Awake() {
        base.Awake();
        Cell = GetComponent<ActionInfoCell>();
    }

    public override void Show(string message, string noText, string yesText, UnityAction callback) {
        gameObject.SetActive(true);

        IsOpen = true;
        this.callback = callback;
        Cell.Init(message, noText, yesText);
    }

    public void DoAction() {
        if (callback != null) {
            callback.Invoke();
        }
        
        DiscardAction();
    }

    public void DiscardAction() {
        Hide();
    }
}
