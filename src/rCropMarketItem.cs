/*
 * Holds the widgets of one crop market entry: the name, time, cost, sale, experience and
 * remaining-stock labels, the crop image, the tap handler and the scrolling, background and button
 * parts.
 */
using UnityEngine;

public class rCropMarketItem : MonoBehaviour
{
    /// <summary>
    /// Two alternative sets of children for the entry.
    /// </summary>
    public GameObject enabledSet;
    public GameObject disabledSet;

    public UILabel lblCropName;

    public UILabel lblTimeCaption;
    public UILabel lblTimeValue;

    public UILabel lblCostCaption;
    public UILabel lblCostValue;

    public UILabel lblSaleCaption;
    public UILabel lblSaleValue;

    public UILabel lblExpCaption;
    public UILabel lblExpValue;

    public UILabel lblRemaining;
    public UITexture imgCrop;

    public UILabel lblRequireslevel;

    public eCropTapped tapEvent;
    public UIDragScrollView dragScrollView;
    public UISprite bgSprite;
    public UIButton button;
}
