/*
 * Widget references for the leagues info panel: the description and bonus labels, pointers,
 * division numbering labels and glows, and one rLeagueInfo per league in leagueInfoList.
 */
using System.Collections.Generic;
using UnityEngine;

public class rLeaguesInfoPanel : MonoBehaviour
{
	public UILabel topDesc1;
	public UILabel topDesc2;
	public UILabel bonusLootText;
	public UILabel bonusLootValue;
	public UILabel yourLeagueLabel;
	public UISprite pointer;
	public UISprite bracket;
	public UISprite yourLeaguePointer;
	public List<UILabel> divNumberingList;
	public List<UISprite> divNumberingGlowList;
	public rLeagueInfo[] leagueInfoList;
}
