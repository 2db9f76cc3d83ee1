/*
 * Inspector references for the member sub-menu. It holds a label for each action, header and grid
 * transforms, the kick, demote, WarCheif and leader button objects, a divider and the background
 * sprite.
 */
using UnityEngine;

public class rAllianceSubMenu : MonoBehaviour {
	public UILabel nameLabel;
	public UILabel messageLabel;
	public UILabel scoutLabel;
	public UILabel demoteLabel;
	public UILabel leaderLabel;
	public UILabel warCheifLabel;
	public UILabel kickLabel;
	public UILabel promotionLabel;
	public Transform headerTran;
	public Transform gridTran;
	public GameObject kickGo;
	public GameObject demoteGo;
	public GameObject warCheifGo;
	public GameObject leaderGo;
	public GameObject dividerGo;
	public UISprite bg;
}
