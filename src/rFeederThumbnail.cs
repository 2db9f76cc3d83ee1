/*
 * Inspector-set mask, image, placeholder and glow widgets for one feeder thumbnail.
 */
using UnityEngine;

public class rFeederThumbnail : MonoBehaviour
{
	public UITexture feederMask;
	public UITexture feederImage;
	public UISprite feederDefaultImage;
	public UISprite feederGlow;
}
