/*
 * Holds assigned references for an upgrade panel: the title, image, defence and cost labels, and
 * the coin and gem icons.
 */
using UnityEngine;
	
public class rUpgrade : MonoBehaviour {
	public UILabel title;
	public UILabel upgradeBtnLabel;
	public UITexture image;
	public UILabel defenceLable;
	public UILabel defenceValueLabel;
	public UILabel defenceUpgradeValueLabel;
	public UILabel upgradeCostLabel;
	public UILabel upgradeCostValueLabel;
	public GameObject coinImage;
	public GameObject gemImage;
}
