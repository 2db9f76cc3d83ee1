/*
 * Caches web textures by name. SearchTextureAndLoadFromCache loads a PNG from the documents
 * directory or queues the name. DownloadWebTextures downloads the queued names or moves loading to
 * DownloadLocalizationFile, and GetWebTexture returns cached textures with a placeholder fallback.
 * InitializeWebTextureDataStructures must run first, because the search and lookup use both
 * collections without null checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class cWebTextureUpdates : Singleton<cWebTextureUpdates> 
{
	private const string IMAGE_NOT_FOUND = "imageNotFoundImage";
	
	List<string> updateWebTextureList;
	Dictionary<string, Texture2D> webTextureDictionary;
	
	public void InitializeWebTextureDataStructures()
	{
		updateWebTextureList = new List<string>();
		webTextureDictionary = new Dictionary<string, Texture2D>();
	}
	
	public void SearchTextureAndLoadFromCache(string textureName)
	{
		string textureFilePath = GenericHelper.DirectoryPath(Singleton<cData>.Instance.GameData.DocumentsDirectory, textureName);
		
		// Names already cached skip the file check. A name neither cached nor on disk is queued
		// once.
		if(!webTextureDictionary.ContainsKey(textureName))
		{
			if(File.Exists(textureFilePath))
			{
	           	byte[] pngBytes = File.ReadAllBytes(textureFilePath);
				// The zero size is a starting value; LoadImage replaces it with the PNG's own
				// size.
				Texture2D newTexture = new Texture2D(0, 0, TextureFormat.RGBA32, false);
				newTexture.LoadImage(pngBytes);
				
				newTexture.filterMode = FilterMode.Bilinear;
				webTextureDictionary.Add(textureName, newTexture);
			}
			else if(!updateWebTextureList.Contains(textureName))
			{
				updateWebTextureList.Add(textureName);
			}
		}
	}
	
	public void DownloadWebTextures()
	{
		if(updateWebTextureList != null && updateWebTextureList.Count > 0)
		{
            Singleton<cLoading>.Instance.isDownloadingNewContents = true;
			foreach(string str in updateWebTextureList)
			{
				Singleton<cWebTexturesDownloadQueue>.Instance.DownloadTexture(str, DownloadedImageSuccess, DownloadedImageFailure);
			}
		}
		else
		{
			updateWebTextureList.Clear();
			Singleton<cLoading>.Instance.ExecuteLoadingPhase(kLoading.LOADING_PHASE.DownloadLocalizationFile);
		}
	}
	
	void DownloadedImageSuccess(string textureName, Texture2D texture)
	{
		webTextureDictionary.Add(textureName, texture);
	}
	
	void DownloadedImageFailure()
	{
		
	}
	
	public Texture2D GetWebTexture(string textureName)
	{		
		if(webTextureDictionary.ContainsKey(textureName))
		{
			return GenericHelper.GetValue(webTextureDictionary, textureName);
		}
		else
		{
			// The placeholder is loaded on each miss and is not stored in the cache.
			return Resources.Load("ShippingAssetsPrefabs/" + IMAGE_NOT_FOUND) as Texture2D;
		}
	}
}
