/*
 * Holds the display state of one icon: its sprite, a DOTween sequence with an animating flag, an
 * icon type, and the item it belongs to, which is fixed at construction.
 */
using DG.Tweening;
using UnityEngine;

public class mIsoIcon {

	#region Constructure
	public mIsoIcon (mIsoObjectExt obj) {
		this.BaseObject = obj;
	}
	#endregion

	#region Public Properties
	public CCSprite IconSprite { get; set; }

	public bool IsAnimating { get; set; }

	public mIsoObjectExt BaseObject { get; private set; }

	public IconType IconType { get; set; }

	public Sequence AnimationSequence { get; set; }
	#endregion
}
