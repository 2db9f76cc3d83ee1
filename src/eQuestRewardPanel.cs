using UnityEngine;

/// <summary>
/// Button handler on the quest reward panel prefab; it forwards to cQuestRewardPanel.
/// </summary>
public class eQuestRewardPanel : MonoBehaviour
{
	public void CloseTapped()
	{
		Singleton<cQuestRewardPanel>.Instance.Close();
	}
}
