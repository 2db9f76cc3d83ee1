/*
 * Shows a progress bar that fills over an adaptive time, then plays one or two bouncing stat icons
 * before destroying itself. SetupAnimation supplies the icons and their values. readyForDestroy,
 * set from outside, lets the bar finish, updates the shared average duration and triggers the
 * animation once the bar is full. The static averageTime is shared by all bars, so each bar that
 * completes tunes the fill speed of later ones.
 */
using UnityEngine;

using DG.Tweening;

public	class	eProgressBar	:	MonoBehaviour
{
	//
	//	elResourceType names
	//
	public	const	string		ICON_ARMY				=	"jump_army";
	public	const	string		ICON_ATTACK				=	"jump_attack";
	public	const	string		ICON_COINS				=	"jump_coins";
	public	const	string		ICON_DEFENSE			=	"jump_defense";
	public	const	string		ICON_ENERGY				=	"jump_energy";
	public	const	string		ICON_REPUTATION			=	"jump_rep";
	public	const	string		ICON_STAMINA			=	"jump_stamina";
    public  const   string      ICON_EXPERIENCE         =   "jump_xp";
    public  const   string      ICON_BASE_DEFENSE       =   "jump_base_defense";

	public	bool				readyForDestroy		=	false;

	public	UILabel				caption;
	public	UIWidget			barWidget;
	public	UIWidget			barBgWidget;

	public	UISprite			animSprite1;
	public	UILabel				animLabel1;
	public	UISprite			animSprite2;
	public	UILabel				animLabel2;

	private	float				elapsedTime;

	private	UISprite			fillBar			=	null;
	private	int					iconCount		=	0;
	private	string				sprite1			=	string.Empty;
	private	string				value1			=	string.Empty;
	private	string				sprite2			=	string.Empty;
	private	string				value2			=	string.Empty;

	private	Vector3				animCenter		=	Vector3.zero;
	private	bool				animationStarted=	false;

	private	const	float		maxTime			=	1f;
	/// <summary>
	/// Shared by all instances; starts at 0.5 seconds and is kept within 0 to maxTime.
	/// </summary>
	private	static	float		averageTime		=	0.5f;

	void Start()
	{
		this.fillBar		= barWidget.gameObject.GetComponent<UISprite>();
		this.fillBar.fillAmount	= 0f;
	}
	void Update()
	{
		this.elapsedTime	+= Time.deltaTime;
		// While ready, each frame blends elapsed time into the average. Elapsed 0.8 with an
		// average of 0.5 gives 0.65, and the result is capped at 1 second.
		if ( this.readyForDestroy )
			averageTime		= Mathf.Clamp( (this.elapsedTime + averageTime) / 2f, 0f, maxTime );
		var	value			= this.elapsedTime / averageTime;

		this.fillBar.fillAmount	= value;

		// The bar holds at full until readyForDestroy is set, so it never shows more than
		// complete.
		if ( value > 1f )
		{
			this.fillBar.fillAmount	= 1f;

			if ( this.readyForDestroy )
			{
				this.barWidget.gameObject.SetActive(false);
				this.barBgWidget.gameObject.SetActive(false);
				this.caption.gameObject.SetActive(false);

				this.DoAnimation();
			}
		}
	}

	private	void	DoAnimation()
	{
		// Update calls this every frame after the bar completes, so this flag makes the icons
		// start only once.
		if ( this.animationStarted )
			return;

		this.animationStarted	= true;

		if ( this.iconCount > 0 )
		{
			this.DoStatBounce(this.animSprite1, this.animLabel1, this.sprite1, this.value1, true);
			if ( this.sprite1 == ICON_COINS )
                Singleton<cAudioUtilities>.Instance.PlaySfxCoins();
		}

		if ( this.iconCount > 1 )
		{
			// The second icon is not given doDestroy, so only the first icon's fade sequence
			// removes the object.
			this.DoStatBounce(this.animSprite2, this.animLabel2, this.sprite2, this.value2, false, true);
		}

		// With no icons, the object is destroyed at once.
		if ( this.iconCount == 0 )
		{
			this.DestroyMe();
		}
	}

	private	void	DoStatBounce(UISprite sprite, UILabel label, string spriteName, string labelValue, bool doDestroy, bool leftSide = false)
	{
		sprite.gameObject.SetActive( true );

		sprite.spriteName		= spriteName;
		sprite.MakePixelPerfect();

		label.text				= "+" + labelValue;

		Transform	transform	= sprite.transform;
		transform.localPosition	= this.animCenter;
		Vector3		pos			= transform.localPosition;

		//	make it bounce up 50 px
		Sequence	sequence	= DOTween.Sequence();
		// Timeline: the icon rises 50 over 0.25 s, bounces back over 0.5 s, waits 1 s, then drifts
		// up 100 over 2 s. The fade runs in parallel, starting at 1.75 s and lasting 2 s.
		sequence.Append(transform.DOLocalMoveY(pos.y + 50f, 0.25f).SetEase( Ease.OutCirc ));
		sequence.Append(transform.DOLocalMoveY(pos.y, 0.5f).SetEase( Ease.OutBounce ));
		sequence.AppendInterval(1f);
		sequence.Append(transform.DOLocalMoveY(pos.y + 100f, 2f));

		sequence.Play();

		//	fade it out & destroy
		Sequence	fadeSequence	= DOTween.Sequence();

		fadeSequence.AppendInterval(1.75f);
		fadeSequence.Append( DOTween.ToAlpha(
			() => { return  sprite.color; },
			x  => { sprite.color = x; },
			0f, 2f ));
		fadeSequence.AppendInterval(1f);
		// The destroy callback runs 1 s after the fade ends, 4.75 s after the start.
		if ( doDestroy )
			fadeSequence.AppendCallback(this.DestroyMe);

		fadeSequence.Play();

		// The second icon drifts 70 to the left and the first icon 70 to the right.
		float	moveSide	= leftSide ? - 70f : 70f;

		transform.DOLocalMoveX( pos.x + moveSide, 0.75f );
	}

	private	void	DestroyMe()
	{
		Destroy(this.gameObject);
	}

	public	void	SetupAnimation(int iconCount, Vector3 animCenter, int depth, string sprite1, string value1, string sprite2, string value2)
	{
		this.iconCount			= iconCount;
		this.animCenter			= animCenter;
		this.sprite1			= sprite1;
		this.value1				= value1;
		this.sprite2			= sprite2;
		this.value2				= value2;
	}

	public	void	CoinsValueOverride(string coins)
	{
		// Replaces only the first icon's value, and must be called before the animation starts to
		// take effect.
		this.value1				= coins;
	}

	public	void	CancelAnimation()
	{
		// With zero icons, DoAnimation destroys the object without playing any icons.
		this.iconCount			= 0;
	}
}
