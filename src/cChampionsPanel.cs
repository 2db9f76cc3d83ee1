/*
 * Routes champion-panel actions to other singletons. It opens and closes the panel view, opens the
 * hero selector for a champion slot, and opens the hero detail view. After an assignment,
 * ReloadChampions rebuilds the slot cards from player data, hides the loader, plays the selection
 * sound and reports the assigned slot type to goal tracking.
 */
using UnityEngine;
 
public class cChampionsPanel : Singleton<cChampionsPanel> {
	protected cChampionsPanel() {
		
	}
	
	public void OpenChampionsPanel()
	{
		Singleton<cChampionsPanelView>.Instance.Open();
	}
	
	public void CloseChampionsPanel()
	{
		Singleton<cChampionsPanelView>.Instance.Close();
	}
	
	public void OpenAssignmentSelectionView(int championType)
	{
		Singleton<cHeroSelectorScreen>.Instance.OpenForChampionAssignment(championType);
	}
	
	public void OpenHeroDetailView(rChampionCard championCard)
	{
		// The scale is looked up by the card's champion type, so the card must hold a hero. The
		// panel view only activates the info button on filled cards, where that holds.
		Singleton<cHeroDetailView>.Instance.Open(championCard.champion, championCard.transform.localPosition, kAltarOfHeroes.CHAMPIONS_SCALE_VALUE[championCard.champion.ChampionType]);
	}
	
	public void ReloadChampions(int assignedChampionType)
	{
		Singleton<cChampionsPanelView>.Instance.UpdateChampionSlots();
		Singleton<SNSLoader>.Instance.Hide();
		Singleton<cAudioUtilities>.Instance.PlaySfxChampionSelection();
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_CHAMPION_ASSIGNMENT(assignedChampionType);
	}
}
