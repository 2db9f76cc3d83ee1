/*
 * Holds the goals panel's widget references: a grid and scroll view for active goal cells and
 * another pair for completed ones, the tab, column and no-goals labels, the two tab toggles, frame
 * and background sprites, and the goalsCell prefab.
 */
using UnityEngine;

public class rGoalsPanel : MonoBehaviour
{
	#region Public properites and fields
	// Common
	public UIGrid activeGoalCellsGrid;
	public UIScrollView activeGoalScroll;
	public UIGrid completedGoalCellsGrid;
	public UIScrollView completedGoalScroll;
	// Text
	public UILabel activeTabLabel;
	public UILabel compeltedTabLabel;
	public UILabel noGoalsLabel;
	public UILabel goalColumnLabel;
	public UILabel progressColumnLabel;
	public UILabel rewardColumnLabel;
	public UILabel characterLabel;
	// Buttons
	public UIToggle activeGoalsTab;
	public UIToggle completedGoalsTab;
	public UISprite noGoalsFrame;
	public UISprite backgroundPaper;
	//Prefabs
	public GameObject goalsCell;
	#endregion
}
