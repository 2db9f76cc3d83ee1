/*
 * Inspector references for the card frame panels: one parent object per side and, for each of the
 * five slots, a frame texture, a title label, a name label and a sprite texture. The slots follow
 * the same order as the FrameID handlers in eFrame, so a frame ID can be matched to its four
 * fields by name. There is no logic here.
 */
using UnityEngine;

public class rFrames : MonoBehaviour {

	public GameObject attackerFramesParent;

	public UITexture attackerLGuard;
	public UILabel attackerLGuardTitle;
	public UILabel attackerLGuardName;
	public UITexture attackerLGuardSprite;
	
	public UITexture attackerLHand;
	public UILabel attackerLHandTitle;
	public UILabel attackerLHandName;
	public UITexture attackerLHandSprite;

	public UITexture attackerLeader;
	public UILabel attackerLeaderTitle;
	public UILabel attackerLeaderName;
	public UITexture attackerLeaderSprite;

	public UITexture attackerRHand;
	public UILabel attackerRHandTitle;
	public UILabel attackerRHandName;
	public UITexture attackerRHandSprite;

	public UITexture attackerRGuard;
	public UILabel attackerRGuardTitle;
	public UILabel attackerRGuardName;
	public UITexture attackerRGuardSprite;

	/// <summary>
	/// The defender block mirrors the attacker block field for field.
	/// </summary>
	public GameObject defenderFramesParent;

	public UITexture defenderLGuard;
	public UILabel defenderLGuardTitle;
	public UILabel defenderLGuardName;
	public UITexture defenderLGuardSprite;
	
	public UITexture defenderLHand;
	public UILabel defenderLHandTitle;
	public UILabel defenderLHandName;
	public UITexture defenderLHandSprite;

	public UITexture defenderLeader;
	public UILabel defenderLeaderTitle;
	public UILabel defenderLeaderName;
	public UITexture defenderLeaderSprite;

	public UITexture defenderRHand;
	public UILabel defenderRHandTitle;
	public UILabel defenderRHandName;
	public UITexture defenderRHandSprite;

	public UITexture defenderRGuard;
	public UILabel defenderRGuardTitle;
	public UILabel defenderRGuardName;
	public UITexture defenderRGuardSprite;
}
