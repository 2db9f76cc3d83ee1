/*
 * Holds inspector references for one iso dialog: labels, buttons, their sprites and the plant
 * button's scale tween. cIsoUIView.Awake reads it from both dialogs, writes localized text into
 * the labels and copies the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class rIsoDlgBtn : MonoBehaviour
{
    /// <summary>
    /// Faded from alpha 0 to 0.86 whenever the dialog is shown.
    /// </summary>
    public List<UISprite> buttonBgs;

    public UILabel rotateLbl;
    public UILabel cancelLbl;
    public UILabel placeLbl;

    public UILabel infoLbl;
    public UILabel storeLbl;
    public UILabel sellLbl;
    public UILabel plantLbl;
    /// <summary>
    /// Set to the caller's text on every show.
    /// </summary>
    public UILabel caption;

    public UILabel upgradeLbl;

    public GameObject infoBtn;
    public GameObject plantBtn;
    public GameObject sellBtn;
    public GameObject upgradeBtn;

    public TweenScale plantBtnTweenScale;
    public UISprite plantBtnSprite;
    public UIButton plantBtnUIButton;

    public UISprite storeBtnSprite;
    public UIButton storeBtnUIButton;

    public UISprite sellBtnSprite;
    public UIButton sellBtnUIButton;

    public UISprite rotateBtnSprite;
    public UISprite infoBtnSprite;
    public UISprite placeBtnSprite;
    public UIButton rotateBtnUIButton;
    public UIButton infoBtnUIButton;
    public UIButton placeBtnUIButton;

    public UIButton upgradeBtnUIButton;
    public UISprite upgradeBtnSprite;
}
