using UnityEngine;

/// <summary>
/// Inspector references of the quest reward panel prefab, read by cQuestRewardPanel.
/// </summary>
public class rQuestRewardPanel : MonoBehaviour
{
	public UIButton closeButton;
	public UILabel goldLabel;
	public GameObject heroContainer;
	public UILabel heroNameLabel;
	public UITexture heroImage;
}
