/*
 * Widget references of the info popup that cQuestHudInfo fills and sizes.
 */
using UnityEngine;

public class rQuestHudInfo : MonoBehaviour{
	public UILabel title;
	public UILabel shorDesc;
	public UILabel longDesc;
    public UITexture bgImage;
}
