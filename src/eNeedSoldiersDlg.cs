/*
 * Button handlers that forward to cNeedSoldiersDlg, with Close mapped to Cancel.
 */
using UnityEngine;

public class eNeedSoldiersDlg : MonoBehaviour {
    public void Ok() {
        Singleton<cNeedSoldiersDlg>.Instance.Ok();
    }

    public void Close() {
        Singleton<cNeedSoldiersDlg>.Instance.Cancel();
    }
}
