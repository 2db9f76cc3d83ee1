/*
 * Holds the widgets of one champion card and the hero it shows. eViewChampionsCell reads that hero
 * and the cell's position to open the detail view.
 */
using UnityEngine;
using System.Collections.Generic;

public class rViewChampionsCell : MonoBehaviour 
{
    public mHero hero;
    public UILabel heroName;
    public UILabel heroAttack;
    public UILabel heroDefense;
    public UILabel skillLabel;
    public UILabel championTypeLabel;
    public UITexture heroImage;
    public UISprite defaultHeroImage;
    public UISprite infoButtonImage;
    public UISprite championNamePlaceholder;
    public UISprite attackDefensePlaceholder;
    public UISprite cardFrame;
    public UISprite championSlotBackground;
    public List<UISprite> orderIcons;
    public UIButton infoButton;
}
