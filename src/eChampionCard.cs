/*
 * Relays taps on a champion card, reading the sibling rChampionCard each time. The card tap opens
 * the hero selector for the card's slot type, and the info tap opens the detail view for the
 * card's hero.
 */
using UnityEngine;

public class eChampionCard : MonoBehaviour {

	protected eChampionCard() {
	}

	public void ChampionTapped()
	{
		rChampionCard championCard = this.gameObject.GetComponent<rChampionCard>();
		Singleton<cChampionsPanel>.Instance.OpenAssignmentSelectionView(championCard.championType);
	}
	
	public void ChampionInfoTapped()
	{
		rChampionCard championCard = this.gameObject.GetComponent<rChampionCard>();
		Singleton<cChampionsPanel>.Instance.OpenHeroDetailView(championCard);
	}
}
