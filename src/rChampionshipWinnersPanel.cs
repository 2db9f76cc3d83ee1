/*
 * Inspector references for the championship winners panel: its title labels, league type and icon,
 * the winners grid and a playerCell object.
 */
using UnityEngine;

public class rChampionshipWinnersPanel : MonoBehaviour
{
	public UILabel previousWinnersTitleLabel;
	public UILabel congratulationsTitleLabel;
	public UILabel winnersTitleLabel;
	public UILabel leagueTypeLabel;
	public UITexture leagueIcon;
	public UIGrid gridView;
	public GameObject playerCell;
}
