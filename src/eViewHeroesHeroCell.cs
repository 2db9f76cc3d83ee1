// UI Script
using UnityEngine;

public class eViewHeroesHeroCell : MonoBehaviour 
{
	public rViewHeroesHeroCell viewHeroesHeroCellRef;

	public void OnClick ()
	{
		Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();
		// The x comes from the rarity cell that holds the card, and the y adds the scroll view's
		// offset to the card's row, so the position follows scrolling; the dialog must be open.
		Vector3 screenPosition = new Vector3 (viewHeroesHeroCellRef.transform.parent.localPosition.x, viewHeroesHeroCellRef.transform.localPosition.y + Singleton<cViewYourHeroesDialog>.Instance.viewYourHeroesDialogRef.scrollView.transform.localPosition.y, 0);
		Singleton<cHeroDetailView>.Instance.Open (viewHeroesHeroCellRef.hero, screenPosition, Vector3.zero);
	}
}
