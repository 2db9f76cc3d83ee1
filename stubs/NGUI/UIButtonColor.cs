// Stand-in for NGUI's UIButtonColor: gives the widget on its object the colour of the button's
// state (normal, hover, pressed, disabled). The colour is set at once; nothing fades.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public Color hover = Color.white;
	public Color pressed = Color.grey;
	public Color disabledColor = Color.grey;

	[SerializeField] bool mInitDone;
	[SerializeField] Color mStartingColor;
	[SerializeField] Color mDefaultColor;
	[SerializeField] protected State mState = State.Normal;

	/// <summary>The colour of the normal state; at first the target widget's own colour.</summary>
	public Color defaultColor
	{
		get { Init(); return mDefaultColor; }
		set
		{
			Init();
			mDefaultColor = value;
			if (mState == State.Normal) ApplyColor(mDefaultColor);
		}
	}

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	protected UIWidget targetWidget
	{
		get { return GetComponent<UIWidget>(); }
	}

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		UIWidget w = targetWidget;
		mStartingColor = w != null ? w.color : Color.white;
		mDefaultColor = mStartingColor;
	}

	/// <summary>Makes the normal colour the one the target had at first again.</summary>
	public void ResetDefaultColor()
	{
		defaultColor = mStartingColor;
	}

	public virtual void SetState(State state, bool instant)
	{
		Init();
		mState = state;
		switch (state)
		{
			case State.Hover: ApplyColor(hover); break;
			case State.Pressed: ApplyColor(pressed); break;
			case State.Disabled: ApplyColor(disabledColor); break;
			default: ApplyColor(mDefaultColor); break;
		}
	}

	void ApplyColor(Color c)
	{
		UIWidget w = targetWidget;
		if (w != null) w.color = c;
	}

	protected virtual void OnEnable()
	{
		if (mInitDone) SetState(mState == State.Disabled ? State.Disabled : State.Normal, true);
	}

	protected virtual void OnDisable()
	{
		// A disabled component shows its normal colour, as it takes no hover or press.
		if (mInitDone) ApplyColor(mDefaultColor);
	}
}
