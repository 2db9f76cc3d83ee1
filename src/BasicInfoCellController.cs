/*
 * Shows a plain information cell with only its message text. Both Show overloads activate the cell
 * and run any callback at once, and the coroutine overload then hides the cell after the given
 * number of seconds.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.Events;

public class BasicInfoCellController : InfoCellController {
    public override void Show(string message, string yes = null, string noText = null, UnityAction callback = null) {
        gameObject.SetActive(true);
        IsOpen = true;
        Cell.Init(message, null, null);

        if (callback != null) {
            callback.Invoke();
        }
    }

    public IEnumerator Show(string message, int timeToHide, string yes = null, string noText = null, UnityAction callback = null) {
        gameObject.SetActive(true);
        IsOpen = true;
        Cell.Init(message, null, null);

        if (callback != null) {
            callback.Invoke();
        }

        yield return new WaitForSeconds(timeToHide);

        Hide();
    }
}
