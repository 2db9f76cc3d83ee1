using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Frame animation of a UISprite: the frames are the atlas sprites whose names start with
/// namePrefix, in name order, shown framesPerSecond times a second. Without loop the animation
/// stops on its last frame and calls the onComplete hook, which stays set until replaced or
/// cleared with onComplete().
/// </summary>
public class SNSUISpriteAnimation : MonoBehaviour
{
	public delegate void OnCompleteDelegate(object obj);

	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;

	private UISprite sprite;
	private List<string> spriteNames = new List<string>();
	private string listPrefix;
	private int frameIndex;
	private float delta;
	private bool active = true;

	private OnCompleteDelegate completeDelegate;
	private object completeParameter;

	public bool isPlaying
	{
		get { return enabled && active; }
	}

	/// <summary>
	/// Sets the hook called when a non-looping run ends, and the object passed to it.
	/// </summary>
	public void onComplete(OnCompleteDelegate callback, object parameter = null)
	{
		completeDelegate = callback;
		completeParameter = parameter;
	}

	/// <summary>
	/// Clears the hook.
	/// </summary>
	public void onComplete()
	{
		completeDelegate = null;
		completeParameter = null;
	}

	public void Play()
	{
		active = true;
	}

	public void Pause()
	{
		active = false;
	}

	/// <summary>
	/// Back to the first frame, ready to run again.
	/// </summary>
	public void ResetToBeginning()
	{
		active = true;
		frameIndex = 0;
		delta = 0f;
		RebuildSpriteList();
		ShowFrame();
	}

	void Start()
	{
		RebuildSpriteList();
	}

	void Update()
	{
		if (!active || framesPerSecond <= 0)
		{
			return;
		}

		if (listPrefix != namePrefix)
		{
			frameIndex = 0;
			RebuildSpriteList();
			ShowFrame();
		}

		if (spriteNames.Count == 0)
		{
			// With no frames to show, a single run ends at once.
			if (!loop)
			{
				Finish();
			}
			return;
		}

		delta += Time.deltaTime;
		float rate = 1f / framesPerSecond;

		while (active && delta >= rate)
		{
			delta -= rate;
			frameIndex++;

			if (frameIndex >= spriteNames.Count)
			{
				if (loop)
				{
					frameIndex = 0;
				}
				else
				{
					frameIndex = spriteNames.Count - 1;
					Finish();
				}
			}
			ShowFrame();
		}
	}

	private void Finish()
	{
		active = false;
		if (completeDelegate != null)
		{
			completeDelegate(completeParameter);
		}
	}

	private void ShowFrame()
	{
		if (sprite != null && frameIndex < spriteNames.Count)
		{
			sprite.spriteName = spriteNames[frameIndex];
		}
	}

	private void RebuildSpriteList()
	{
		if (sprite == null)
		{
			sprite = GetComponent<UISprite>();
		}

		listPrefix = namePrefix;
		spriteNames.Clear();

		if (sprite != null && sprite.atlas != null)
		{
			foreach (UISpriteData data in sprite.atlas.spriteList)
			{
				if (string.IsNullOrEmpty(namePrefix) || data.name.StartsWith(namePrefix))
				{
					spriteNames.Add(data.name);
				}
			}
			spriteNames.Sort();
		}
	}
}
