// Stand-in for NGUI's UIToggle: an on/off button (a checkbox, or a tab of a group of which one is
// on). A click flips it; each change runs onChange with UIToggle.current set to it.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static List<UIToggle> list = new List<UIToggle>();

	/// <summary>The toggle whose onChange list is running.</summary>
	public static UIToggle current;

	/// <summary>Toggles of one group other than 0 are tabs: turning one on turns the others off.</summary>
	public int group = 0;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mIsActive;

	public bool value
	{
		get { return mIsActive; }
		set { Set(value); }
	}

	public void Set(bool state)
	{
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
				if (other != null && other != this && other.group == group) other.Set(false);
		}
		mIsActive = state;

		UIToggle prev = current;
		current = this;
		try
		{
			EventDelegate.Execute(onChange);
		}
		finally
		{
			current = prev;
		}
	}

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void OnClick()
	{
		if (!enabled) return;
		// A tab that is on stays on when clicked again.
		if (group != 0 && mIsActive) return;
		Set(!mIsActive);
	}
}
