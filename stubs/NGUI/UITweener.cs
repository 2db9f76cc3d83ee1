// Stand-in for NGUI's UITweener: the base of the Tween* components. While enabled, the tween moves
// its factor from 0 to 1 (or back, when played in reverse) over duration seconds of the engine's
// clock (Time.deltaTime), after delay, and gives each step's value to its target. At the end of
// a Once tween it disables itself and runs onFinished with UITweener.current set to it.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	/// <summary>The tween whose onFinished list is running.</summary>
	public static UITweener current;

	public Style style = Style.Once;
	public Method method = Method.Linear;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	[SerializeField] float mFactor = 0f;
	[SerializeField] float mDirection = 1f;
	[SerializeField] bool mStarted = false;
	[SerializeField] float mDelayLeft = 0f;

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp(value, 0f, 1f); }
	}

	protected void Update()
	{
		float delta = Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;
		bool finished = false;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - 1f); mDirection = -mDirection; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
			mFactor = Mathf.Clamp(mFactor, 0f, 1f);
		}
		else if (mFactor >= 1f || mFactor <= 0f)
		{
			mFactor = Mathf.Clamp(mFactor, 0f, 1f);
			finished = true;
		}

		Sample(mFactor, finished);
		if (!finished) return;

		enabled = false;
		UITweener prev = current;
		current = this;
		try
		{
			EventDelegate.Execute(onFinished);
		}
		finally
		{
			current = prev;
		}
	}

	/// <summary>Gives the target the value at factor (0..1) eased by method.</summary>
	public void Sample(float factor, bool isFinished)
	{
		float f = Mathf.Clamp(factor, 0f, 1f);
		switch (method)
		{
			case Method.EaseIn: f = f * f; break;
			case Method.EaseOut: f = 1f - (1f - f) * (1f - f); break;
			case Method.EaseInOut: f = f < 0.5f ? 2f * f * f : 1f - 2f * (1f - f) * (1f - f); break;
		}
		OnUpdate(f, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Plays on from where the tween is, towards to (forward) or from (reverse).</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>Goes back to the start of the current direction and shows its value; waits delay again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	/// <summary>Replaces the onFinished list with this one call.</summary>
	public void SetOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Set(onFinished, del);
	}

	/// <summary>Makes go's tween of type T run from its current value over duration seconds.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.style = Style.Once;
		comp.delay = 0f;
		comp.duration = duration;
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.enabled = true;
		return comp;
	}
}
