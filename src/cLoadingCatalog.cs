/*
 * Keeps a live-catalog plist in the game's documents directory and loads it into GameData.
 * TransferLiveCatalogToPersistentPath seeds the file from streaming assets only when it is
 * missing, so DeletePreviousLivePlist must run first to force a fresh copy.
 * InitLiveCatalogDictionary then reads the file that is there into LiveCatalogDictionary.
 * CreatePlistWithName writes an empty plist under the given name and leaves an existing file
 * untouched.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class cLoadingCatalog : Singleton<cLoadingCatalog>
{

	public void TransferLiveCatalogToPersistentPath ()
	{
		string fileName = Singleton<cData>.Instance.GameData.DocumentsDirectory+"/LiveCatalog.plist";
		if (!System.IO.File.Exists (fileName))
		{
			string filepath = System.IO.Path.Combine (Application.streamingAssetsPath, "LiveCatalog.plist");
			// A streaming-assets path containing "://" cannot be read through System.IO, so the
			// file is fetched with WWW from inside the package, written to the temporary cache,
			// copied and then deleted.
			if (filepath.Contains ("://")) {
				string destDir = Application.temporaryCachePath + "/";
				string tempFile = Path.GetFileName("LiveCatalog.plist");
				WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" +  "LiveCatalog.plist");
				while(!www.isDone){
				}
				if (!string.IsNullOrEmpty(www.error)){
					destDir = "";
				}
				
				System.IO.File.WriteAllBytes(destDir + tempFile,  www.bytes);
				System.IO.File.Copy(destDir + tempFile, Path.Combine(Singleton<cData>.Instance.GameData.DocumentsDirectory, "LiveCatalog.plist"), true);
				System.IO.File.Delete(destDir + tempFile);
			} else {
				System.IO.File.Copy (filepath, System.IO.Path.Combine (Singleton<cData>.Instance.GameData.DocumentsDirectory, "LiveCatalog.plist"), true);
			}
		}
	}
	
	public void InitLiveCatalogDictionary ()
	{
		string fileName = Path.Combine (Singleton<cData>.Instance.GameData.DocumentsDirectory, "LiveCatalog.plist");
		// With no file present, LiveCatalogDictionary keeps whatever value it already had.
		if (System.IO.File.Exists (fileName)) {
			Singleton<cData>.Instance.GameData.LiveCatalogDictionary = (Dictionary<string, object>)PlistCS.Plist.readPlist (fileName);
		}
	}
	
	public void CreatePlistWithName (string plistName)
	{
		string filePath = System.IO.Path.Combine (Singleton<cData>.Instance.GameData.DocumentsDirectory, plistName);
		if (!System.IO.File.Exists (filePath))
		{
			Dictionary<string, object> tempDict = new Dictionary<string, object> ();
			PlistCS.Plist.writeXml (tempDict, filePath);
		}
	}

	public void DeletePreviousLivePlist ()
	{
		string path = GenericHelper.DirectoryPath(Singleton<cData>.Instance.GameData.DocumentsDirectory, "LiveCatalog.plist");
		if (File.Exists(path)) {
			File.Delete(path);
		}
	}

}
