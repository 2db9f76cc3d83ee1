/*
 * References for the battle log panel: its scroll view, title and intro labels, and a cached
 * label, icon and line sprite.
 */
using UnityEngine;

public class rBattleLog : MonoBehaviour {

	public UIScrollView scroll;
	public GameObject battleLogView;
	public UILabel titleLabel;
	public UILabel introLabel;
	public UILabel cachedLabel;
	public UISprite cachedIcon;
	public UISprite cachedLine;

}
