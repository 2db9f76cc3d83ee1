/*
 * Holds the yes/no dialog's labels and the panel whose depth cYesNoDialog adjusts.
 */
using UnityEngine;

public class rYesNoDialog : MonoBehaviour
{
	public UILabel title;
	public UILabel text;
	public UILabel yesButtonText;
	public UILabel noButtonText;
	public UIPanel dialogPanel;
}
