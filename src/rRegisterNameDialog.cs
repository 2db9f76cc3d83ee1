/*
 * Holds inspector references for cRegisterNameDialog; the input field is a label whose object also
 * carries the UIInput.
 */
using UnityEngine;

public class rRegisterNameDialog : MonoBehaviour
{
	public UILabel usernameInputField;
    public UILabel invalidUsernameLabel;
    public UILabel alreadyHaveAccountLabel;
    public UILabel okBtnLabel;
	public UILabel recoverBtnLabel;
	public UITexture gameName;
}
