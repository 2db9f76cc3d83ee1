/*
 * Inspector-assigned references to the crash dialog's labels, panel, error table and stack trace
 * label.
 */
using UnityEngine;

public class rCrashDialog : MonoBehaviour
{
    public UILabel title;
    public UILabel text;
    public UILabel okButtonText;
    public UILabel reportButtonText;
    public UIPanel dialogPanel;
    public UITable errorGrid;
    public UILabel stackTrace;
}
