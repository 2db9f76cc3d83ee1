/*
 * Holds the widgets of the wilted-crop dialog that cReviveView fills and animates.
 */
using UnityEngine;
using System.Collections.Generic;

public class rReviveDlg : MonoBehaviour
{
    /// <summary>
    /// These lists are what Close disables to hide the dialog one frame before it is destroyed.
    /// </summary>
    public List<UILabel> renderLabels;
    public List<UISprite> renderSprites;

    public UILabel titleLbl;
    public UILabel cleanLbl;
    public UILabel potionValue;
    public UILabel reviveLbl;
    public UILabel instructionsLbl;
    public UILabel buyLbl;

    public TweenScale buyTween;
    public TweenScale reviveTween;
}
