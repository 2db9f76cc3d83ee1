/*
 * Widget references for one league card, with an info side and a summary side. eLeagueInfo passes
 * this component to cLeaguesInfoPanel.FlipCard, and isSummaryCardShowing is a public flag stored
 * next to the two card objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class rLeagueInfo : MonoBehaviour
{
	public GameObject leagueInfoCard;
	public bool isSummaryCardShowing;
	public UITexture badge;
	public UILabel leagueNameLabel;
	public UILabel honorPointsRangeLabel;
	public GameObject leagueSummaryCard;
	public UILabel divLabel;
	public UILabel honorLabel;
	public UILabel bonusLabel;
	public List<UILabel> divisionsLabelList;
	public List<UILabel> honorLimitLabelList;
	public List<UILabel> bonusLabelList;
}
