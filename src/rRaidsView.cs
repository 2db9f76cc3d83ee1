using UnityEngine;

/// <summary>
/// Inspector references of the raids screen: the raids and war tabs, the player's own header
/// (leader portrait, name, alliance, army, level, stamina) and the opponent grid.
/// </summary>
public class rRaidsView : MonoBehaviour
{
	public UIButton raidsBtn;
	public UILabel raidsBtnLbl;
	public UIButton warsBtn;
	public UILabel warsBtnLbl;
	public UILabel warComingSoonLbl;
	public UILabel noOpponensfoundLbl;
	public UILabel tipsLable;
	public GameObject noWarBg;

	public UILabel staminaLbl;
	public UILabel staminaTimerLbl;
	public UILabel playerName;
	public UILabel allianceName;
	public UISprite allianceSigil;
	public UISprite allianceSigilFrame;
	public GameObject noAllianceIcon;
	public UILabel armySizeLbl;
	public UILabel levelLbl;

	public UISprite leaderTextureFrame;
	public UITexture leaderTexture;
	public UITexture mask;

	/// <summary>
	/// The opponent cells are children of this grid in the prefab; cRaidsView fills them in order.
	/// </summary>
	public UIGrid grid;
	public UIScrollView scrollView;
	public GameObject scrollDrag;
	public UISprite emptyRaidImage;
	public UISprite paperBackground;
}
