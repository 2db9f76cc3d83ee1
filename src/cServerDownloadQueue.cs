using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Downloads image bundles from GameData.DownloadURL one at a time and hands each result to the
/// caller's success or failure callback. When the queue runs dry during the DownloadImages phase,
/// loading moves on to the web textures, as cUpdates does itself when nothing needs fetching.
/// </summary>
public class cServerDownloadQueue : Singleton<cServerDownloadQueue>
{
	public delegate void CallBackBundleSuccessDelegate(mAssetBundleObj assetBundleObj);

	public delegate void CallBackTextureSuccessDelegate(Texture texture);

	public delegate void CallBackErrorDelegate();

	/// <summary>
	/// The bundle the promo splash came from, kept until the splash has faded out.
	/// </summary>
	public AssetBundle splashAssetBundle;

	private class DownloadRequest
	{
		public string prefabName;
		public string bundleName;
		public string url;
		public CallBackBundleSuccessDelegate bundleSuccess;
		public CallBackTextureSuccessDelegate textureSuccess;
		public CallBackErrorDelegate error;
	}

	private Queue<DownloadRequest> downloadQueue = new Queue<DownloadRequest>();

	private Coroutine downloadCoroutine;

	/// <summary>
	/// Queues the bundle bundleName; success gets it with prefabName as the asset to load from it.
	/// </summary>
	public void DownloadImage(string prefabName, string bundleName, CallBackBundleSuccessDelegate success, CallBackErrorDelegate failure)
	{
		DownloadRequest request = NewRequest(prefabName, bundleName, failure);
		request.bundleSuccess = success;
		Enqueue(request);
	}

	/// <summary>
	/// Queues the bundle bundleName; success gets the texture prefabName from it, and the bundle is
	/// kept as splashAssetBundle.
	/// </summary>
	public void DownloadImage(string prefabName, string bundleName, CallBackTextureSuccessDelegate success, CallBackErrorDelegate failure)
	{
		DownloadRequest request = NewRequest(prefabName, bundleName, failure);
		request.textureSuccess = success;
		Enqueue(request);
	}

	/// <summary>
	/// Drops the pending downloads without calling their callbacks.
	/// </summary>
	public void Close()
	{
		if (downloadCoroutine != null)
		{
			StopCoroutine(downloadCoroutine);
			downloadCoroutine = null;
		}
		downloadQueue.Clear();
	}

	private DownloadRequest NewRequest(string prefabName, string bundleName, CallBackErrorDelegate failure)
	{
		DownloadRequest request = new DownloadRequest();
		request.prefabName = prefabName;
		request.bundleName = bundleName;
		request.url = Singleton<cData>.Instance.GameData.DownloadURL + "/" + bundleName;
		request.error = failure;
		return request;
	}

	private void Enqueue(DownloadRequest request)
	{
		downloadQueue.Enqueue(request);
		if (downloadCoroutine == null)
		{
			downloadCoroutine = StartCoroutine(DownloadNext());
		}
	}

	private IEnumerator DownloadNext()
	{
		while (downloadQueue.Count > 0)
		{
			DownloadRequest request = downloadQueue.Peek();
			WWW www = new WWW(request.url);
			yield return www;

			downloadQueue.Dequeue();
			AssetBundle bundle = null;
			if (string.IsNullOrEmpty(www.error))
			{
				bundle = www.assetBundle;
			}
			www.Dispose();

			if (bundle == null)
			{
				Debug.LogWarning("cServerDownloadQueue: could not download " + request.url);
				if (request.error != null)
				{
					request.error();
				}
			}
			else if (request.bundleSuccess != null)
			{
				mAssetBundleObj assetBundleObj = new mAssetBundleObj();
				assetBundleObj.AssetId = request.prefabName;
				assetBundleObj.AssetName = request.bundleName;
				assetBundleObj.Bundle = bundle;
				request.bundleSuccess(assetBundleObj);
			}
			else
			{
				splashAssetBundle = bundle;
				Texture texture = bundle.LoadAsset(request.prefabName) as Texture;
				if (texture != null)
				{
					request.textureSuccess(texture);
				}
				else if (request.error != null)
				{
					request.error();
				}
			}
		}
		downloadCoroutine = null;

		if (Singleton<cLoading>.Instance.loadingPhase == kLoading.LOADING_PHASE.DownloadImages)
		{
			Singleton<cLoading>.Instance.ExecuteLoadingPhase(kLoading.LOADING_PHASE.DownloadWebTextures);
		}
	}
}
