/// <summary>
/// References for the spy panel, read by cSpyHUD after it gets this component from the instantiated
/// SpyHUD prefab. holder is scaled by the opening tween, shader and mask feed the hero portrait
/// masking, and attackBtn is hidden where attacking is not allowed.
/// </summary>
public class rSpyHUD : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject holder;

	public UILabel username;

	public UILabel allianceName;

	public UILabel fightWon;

	public UILabel fightLost;

	public UILabel deathByBounty;

	public UILabel bountiesClaimed;

	public UILabel chapmions;

	public UILabel inventory;

	public UILabel attack;

	public UILabel dominion;

	public UILabel armySizeValue;

	public UILabel honorPointsValue;

	public UILabel levelValue;

	public UILabel fightWonValue;

	public UILabel fightLostvalue;

	public UILabel deathByBountyValue;

	public UILabel bountiesClaimedValue;

	public UILabel honourPointLose;

	public UILabel honourPointWin;

	public UnityEngine.GameObject vipBadge;

	public UISprite vipBadgeImage;

	public UILabel vipLevelLbl;

	public UITexture heroImage;

	public UISprite noHeroImage;

	public UnityEngine.Shader shader;

	public UITexture mask;

	public UIButton attackBtn;

	public rSpyHUD()
	{
	}
}
