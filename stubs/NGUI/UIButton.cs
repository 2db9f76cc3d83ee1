// Stand-in for NGUI's UIButton: a clickable widget. A click (UICamera.Notify(go, "OnClick", null))
// runs onPlayAudio and then onClick, while the button is enabled. The button also shows the
// sprite of its state on its target sprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	/// <summary>The button whose onClick list is running.</summary>
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>The sound calls made when the button is clicked (cleared where a button plays none).</summary>
	public List<EventDelegate> onPlayAudio = new List<EventDelegate>();

	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	[SerializeField] bool mSpriteKept;
	[SerializeField] string mNormalSprite;

	/// <summary>Enabled and, if it has one, with its collider on: only then does it take clicks.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	/// <summary>The sprite shown in the normal state; at first the target sprite's own.</summary>
	public string normalSprite
	{
		get { KeepSprite(); return mNormalSprite; }
		set
		{
			KeepSprite();
			mNormalSprite = value;
			if (mState == State.Normal) ShowSprite(value);
		}
	}

	UISprite targetSprite
	{
		get { return targetWidget as UISprite; }
	}

	void KeepSprite()
	{
		if (mSpriteKept) return;
		mSpriteKept = true;
		UISprite sp = targetSprite;
		if (sp != null) mNormalSprite = sp.spriteName;
	}

	void ShowSprite(string sprite)
	{
		UISprite sp = targetSprite;
		if (sp != null && !string.IsNullOrEmpty(sprite)) sp.spriteName = sprite;
	}

	public override void SetState(State state, bool instant)
	{
		KeepSprite();
		base.SetState(state, instant);
		switch (state)
		{
			case State.Hover: ShowSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite); break;
			case State.Pressed: ShowSprite(string.IsNullOrEmpty(pressedSprite) ? mNormalSprite : pressedSprite); break;
			case State.Disabled: ShowSprite(string.IsNullOrEmpty(disabledSprite) ? mNormalSprite : disabledSprite); break;
			default: ShowSprite(mNormalSprite); break;
		}
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try
		{
			EventDelegate.Execute(onPlayAudio);
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}
}
