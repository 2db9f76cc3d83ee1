/*
 * Holds one texture download request: the texture name, its success and error callbacks, and a
 * URL. The URL is built once in the constructor from the configured download base. All values are
 * exposed through read-only properties, and none can change after construction.
 */
using UnityEngine;

public class mWebTextureDownloadRequest
{
    #region Private Variables
    private string textureName;
    private string url;
    private cWebTexturesDownloadQueue.CallBackErrorDelegate callBackError;
    private cWebTexturesDownloadQueue.CallBackSuccessDelegate callBackSuccess;
    #endregion

    #region Constructor
    public mWebTextureDownloadRequest(string textureName, cWebTexturesDownloadQueue.CallBackSuccessDelegate callBackSuccess, cWebTexturesDownloadQueue.CallBackErrorDelegate callBackError)
	{
        this.textureName = textureName;
        this.callBackError = callBackError;
		this.callBackSuccess = callBackSuccess;
        // The URL is fixed here, so a later change to DownloadURL does not affect existing
        // requests. For example, base B and name "a.png" give "B/a.png".
        this.url = Singleton<cData>.Instance.GameData.DownloadURL + "/" + textureName;
    }
    #endregion

    #region Public Variables
    public string TextureName
    {
        get
        {
            return textureName;
        }
    }
    public string Url
    {
        get
        {
            return url;
        }
    }

    public cWebTexturesDownloadQueue.CallBackErrorDelegate CallBackError
    {
        get
        {
            return callBackError;
        }
    }

    public cWebTexturesDownloadQueue.CallBackSuccessDelegate CallBackSuccess
    {
        get
        {
            return callBackSuccess;
        }
    }
	#endregion
};
