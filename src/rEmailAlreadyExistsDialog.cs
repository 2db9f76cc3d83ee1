/*
 * Inspector-assigned label references for the email-already-exists dialog.
 */
using UnityEngine;

public class rEmailAlreadyExistsDialog : MonoBehaviour
{
	public UILabel title;
	public UILabel message;
	public UILabel buttonText;
}
