// Stand-in for NGUI's UIInput: a text field shown through a label. Typed text (Insert) passes
// through characterLimit and onValidate; an empty field shows defaultText on its label.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	/// <summary>Returns the character to add in place of addedChar, or 0 to drop it.</summary>
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	/// <summary>The input whose onChange or onSubmit list is running.</summary>
	public static UIInput current;

	public int characterLimit = 0;
	public OnValidate onValidate;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	[SerializeField] string mDefaultText = "";
	[SerializeField] string mValue;

	UILabel shownOn
	{
		get
		{
			UILabel lbl = GetComponent<UILabel>();
			return lbl != null ? lbl : GetComponentInChildren<UILabel>();
		}
	}

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			if (string.IsNullOrEmpty(this.value)) Show();
		}
	}

	/// <summary>The text of the field; until it is set, what the label holds (unless that is defaultText).</summary>
	public string value
	{
		get
		{
			if (mValue != null) return mValue;
			UILabel lbl = shownOn;
			if (lbl == null || lbl.text == mDefaultText) return "";
			return lbl.text;
		}
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			bool changed = v != this.value;
			mValue = v;
			Show();
			if (changed) Run(onChange);
		}
	}

	/// <summary>Types text at the end of the field, one character at a time.</summary>
	public void Insert(string text)
	{
		StringBuilder sb = new StringBuilder(value);
		foreach (char c0 in text ?? "")
		{
			if (characterLimit > 0 && sb.Length >= characterLimit) break;
			char c = c0;
			if (onValidate != null) c = onValidate(sb.ToString(), sb.Length, c);
			if (c == 0) continue;
			sb.Append(c);
		}
		value = sb.ToString();
	}

	/// <summary>As the return key: runs onSubmit.</summary>
	public void Submit()
	{
		Run(onSubmit);
	}

	void Show()
	{
		UILabel lbl = shownOn;
		if (lbl == null) return;
		string v = mValue ?? value;
		lbl.text = string.IsNullOrEmpty(v) ? mDefaultText : v;
	}

	void Run(List<EventDelegate> list)
	{
		UIInput prev = current;
		current = this;
		try
		{
			EventDelegate.Execute(list);
		}
		finally
		{
			current = prev;
		}
	}
}
