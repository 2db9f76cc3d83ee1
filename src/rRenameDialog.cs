/*
 * Holds inspector references to the rename dialog's labels and close button, read by
 * cRenameDialog.
 */
using UnityEngine;

public class rRenameDialog : MonoBehaviour
{
	public UILabel titleLabel;
    public UILabel usernameInputField;
    public UILabel invalidUsernameLabel;
    public UILabel okBtnLabel;
	public UIButton crossButton;

	protected rRenameDialog() {}
}
