/*
 * Holds the widget references of the altar prefab, assigned on the prefab itself.
 * cAltarMainPanelView fetches this component from each instantiated panel and reads the widgets
 * through it.
 */
using UnityEngine;

public class rAltarMainPanel : Singleton<rAltarMainPanel>
{
	#region Variables
	public UILabel titleLabel;
	public UILabel goldLabel;
	public UILabel gemsLabel;

	public UILabel assignButtonLabel;
	public UILabel enhanceButtonLabel;
	public UILabel evolveButtonLabel;
	public UILabel summonButtonLabel;
	public UILabel viewHeroesButtonLabel;

	public UITexture foreground1;
	public UITexture foreground2;

	public UITexture summonForeground1;
	public UITexture summonForeground2;

	public UIButton assignButton;
	public UIButton enhanceButton;
	public UIButton evolveButton;
	public UIButton summonButton;
	public UIButton closeButton;

	public UISprite headerContainer;

	public GameObject tutorialBlocker;

	public UILabel timer;
	public GameObject timerHolder;
	public GameObject greyChest;
	public GameObject animatedChest;
	public UILabel freeSummonLbl;
	public BoxCollider freeSummonCollider;

	/// <summary>
	/// DisableSummonScaleTween plays both backwards.
	/// </summary>
	public TweenScale summonBtnTweenScale , freeSummonBtnTweenScale;
	public GameObject particleCamera;
	public GameObject blocker;
	#endregion

	protected rAltarMainPanel ()
	{
	}

}
