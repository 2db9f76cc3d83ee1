/// <summary>
/// The "targetValue" of a GOAL_UI_GENERIC goal, which picks its kind: 2 a store item goal
/// (mGoalStoreItem), 3 a magic gems purchase goal (mGoalPurchaseMagicCrystals).
/// </summary>
public enum UIGenericSubType
{
	StoreItem = 2,
	MagicGems = 3
}
