using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Downloads web textures (PNG files under GameData.DownloadURL) one at a time, stores each in
/// the documents directory where cWebTextureUpdates looks for it next time, and hands it to the
/// caller's success callback, or calls the failure callback. When the queue runs dry during the
/// DownloadWebTextures phase, loading moves on to the localization file.
/// </summary>
public class cWebTexturesDownloadQueue : Singleton<cWebTexturesDownloadQueue>
{
	public delegate void CallBackErrorDelegate();

	public delegate void CallBackSuccessDelegate(string textureName, Texture2D texture);

	private Queue<mWebTextureDownloadRequest> downloadQueue = new Queue<mWebTextureDownloadRequest>();

	private Coroutine downloadCoroutine;

	public void DownloadTexture(string textureName, CallBackSuccessDelegate callBackSuccess, CallBackErrorDelegate callBackError)
	{
		downloadQueue.Enqueue(new mWebTextureDownloadRequest(textureName, callBackSuccess, callBackError));
		if (downloadCoroutine == null)
		{
			downloadCoroutine = StartCoroutine(DownloadNext());
		}
	}

	private IEnumerator DownloadNext()
	{
		while (downloadQueue.Count > 0)
		{
			mWebTextureDownloadRequest request = downloadQueue.Peek();
			WWW www = new WWW(request.Url);
			yield return www;

			downloadQueue.Dequeue();
			byte[] pngBytes = null;
			if (string.IsNullOrEmpty(www.error))
			{
				pngBytes = www.bytes;
			}
			www.Dispose();

			if (pngBytes == null || pngBytes.Length == 0)
			{
				Debug.LogWarning("cWebTexturesDownloadQueue: could not download " + request.Url);
				if (request.CallBackError != null)
				{
					request.CallBackError();
				}
				continue;
			}

			File.WriteAllBytes(GenericHelper.DirectoryPath(Singleton<cData>.Instance.GameData.DocumentsDirectory, request.TextureName), pngBytes);

			Texture2D texture = new Texture2D(0, 0, TextureFormat.RGBA32, false);
			texture.LoadImage(pngBytes);
			texture.filterMode = FilterMode.Bilinear;
			if (request.CallBackSuccess != null)
			{
				request.CallBackSuccess(request.TextureName, texture);
			}
		}
		downloadCoroutine = null;

		if (Singleton<cLoading>.Instance.loadingPhase == kLoading.LOADING_PHASE.DownloadWebTextures)
		{
			Singleton<cLoading>.Instance.ExecuteLoadingPhase(kLoading.LOADING_PHASE.DownloadLocalizationFile);
		}
	}
}
