using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The busy indicator shown while the game waits for the server or builds a view. Create makes
/// the loader once; Show and Hide turn it on and off and tell onShow / onHide listeners (the chat
/// panel hides itself while the loader shows).
/// </summary>
public class SNSLoader : Singleton<SNSLoader>
{
	public static UnityEvent onShow = new UnityEvent();
	public static UnityEvent onHide = new UnityEvent();

	public bool isShowing;

	private GameObject loader;
	private GameObject background;

	/// <summary>
	/// Makes the loader from the "Loader" prefab under this singleton, so it lives as long as the
	/// singleton does, and leaves it hidden.
	/// </summary>
	public void Create()
	{
		if (loader != null)
		{
			return;
		}

		loader = Instantiate(Resources.Load("Loader")) as GameObject;
		loader.transform.parent = transform;
		loader.transform.localScale = Vector3.one;
		loader.transform.localPosition = Vector3.zero;

		Transform backgroundTransform = loader.transform.Find("Background");
		if (backgroundTransform != null)
		{
			background = backgroundTransform.gameObject;
		}

		NGUITools.SetActive(loader, false);
		isShowing = false;
	}

	public void Show()
	{
		Show(false);
	}

	/// <summary>
	/// With showBackground the screen behind the loader is covered too, as for scene changes.
	/// </summary>
	public void Show(bool showBackground)
	{
		if (loader == null)
		{
			Create();
		}

		if (background != null)
		{
			NGUITools.SetActive(background, showBackground);
		}
		NGUITools.SetActive(loader, true);

		if (!isShowing)
		{
			isShowing = true;
			onShow.Invoke();
		}
	}

	public void Hide()
	{
		if (loader != null)
		{
			NGUITools.SetActive(loader, false);
		}

		if (isShowing)
		{
			isShowing = false;
			onHide.Invoke();
		}
	}
}
