/*
 * Holds a champion thumbnail's name label and disabling foreground sprite, set in the Inspector.
 */
using UnityEngine;

public class rChampionThumbnail : MonoBehaviour 
{
	public UILabel championName;
	public UISprite disablingForeground;
}
