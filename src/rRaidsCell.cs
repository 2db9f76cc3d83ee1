using UnityEngine;

/// <summary>
/// Inspector references of one opponent row in the raids list. playerName is the opponent the
/// row's attack and scout buttons act on.
/// </summary>
public class rRaidsCell : MonoBehaviour
{
	public string playerName;

	public UITexture leaderTexture;
	public UISprite avatar_frame;
	public UILabel playerNameLbl;
	public UILabel armySizeLbl;
	public UILabel levelLbl;
	public UILabel honorPointsGainLbl;
	public UILabel honorPointsLoseLbl;
	public UILabel xpLootLbl;
	public UILabel allianceNameLbl;
	public UISprite allianceIcon;

	public UISprite strip;
	public UISprite darkOverlay;

	public GameObject attackBtn;
	public UILabel attackBtnLbl;
	public UILabel scoutBtnLbl;
}
