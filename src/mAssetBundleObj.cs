/*
 * Pairs a loaded AssetBundle with its id and name. cUpdates keys downloaded bundles by AssetName
 * and later unloads each Bundle.
 */
using UnityEngine;

public class mAssetBundleObj
{
	private string	assetId;
	private string	assetName;
	private AssetBundle bundle;
	
	public string AssetId
	{
		get 
		{
			return assetId;
		}
		set 
		{
			assetId = value;
		}
	}
	
	public string AssetName
	{
		get 
		{
			return assetName;
		}
		set 
		{
			assetName = value;
		}
	}
	
	public AssetBundle Bundle
	{
		get 
		{
			return bundle;
		}
		set 
		{
			bundle = value;
		}
	}
}
