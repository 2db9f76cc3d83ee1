/*
 * Holds inspector references to the avatar screen's glows, avatars and title.
 */
using UnityEngine;

public class rAvatarSelection : MonoBehaviour
{
    public GameObject maleAvatarGlow;
    public GameObject femaleAvatarGlow;
	public GameObject maleAvatar;
    public GameObject femaleAvatar;
	public UILabel title;
}
