/*
 * Holds the common dialog's labels and the panel whose depth cCommonDialog adjusts.
 */
using UnityEngine;

public class rCommonDlg : MonoBehaviour
{
	public UILabel title;
	public UILabel text;
	public UILabel buttonText;
	public UIPanel dialogPanel;
}
